/*
 * Unit checks of helper scripts on hand-built objects: Searcher's queries against box colliders,
 * the two poolers, the JSON serializer and ScoreManager's change events. Box makes a named game
 * object with a unit BoxCollider at a world position, optionally under a parent.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScriptTests : Play
{
    public class Save
    {
        public int Level;
        public string Name;
    }

    private static GameObject Box(string name, Vector3 position, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = position;
        go.AddComponent<BoxCollider>();
        return go;
    }

    [Fact]
    public void SearcherFindsWhatTheSphereAndRaysReach()
    {
        UILabel seen = Box("Seen", new Vector3(0, 0, 5)).AddComponent<UILabel>();
        UILabel hidden = Box("Hidden", new Vector3(6, 0, 0)).AddComponent<UILabel>();
        // A 1×4×4 wall at x = 3 stands between the origin and Hidden at x = 6, so the blast
        // reaches only Seen. Far, at x = 20, lies outside radius 10.
        Box("Wall", new Vector3(3, 0, 0)).GetComponent<BoxCollider>().size = new Vector3(1, 4, 4);
        Box("Far", new Vector3(20, 0, 0)).AddComponent<UILabel>();

        Assert.Equal(new[] { seen, hidden }, Searcher.FindAllTInsideSphere<UILabel>(Vector3.zero, 10, 0));
        Assert.Equal(new[] { seen }, Searcher.FindExplosionVictims<UILabel>(Vector3.zero, 10, 0));

        Collider[] colliders = Physics.OverlapSphere(Vector3.zero, 10);
        UILabel label;
        Assert.True(Searcher.GetFirstItemOfType(colliders, out label));
        Assert.Equal(seen, label);
        // From (5, 0, 0), Hidden is 1 away and Seen about 7.07, so Hidden is closest. No collider
        // carries a UISlider, so that search fails.
        Assert.True(Searcher.GetClosestItemOfType(colliders, new Vector3(5, 0, 0), out label));
        Assert.Equal(hidden, label);
        UISlider slider;
        Assert.False(Searcher.GetClosestItemOfType(colliders, Vector3.zero, out slider));
    }

    [Fact]
    public void SearcherClimbsToTheUnit()
    {
        GameObject holder = new GameObject("Holder");
        holder.tag = "ObjectHolder";
        GameObject unit = Box("Unit", Vector3.zero, holder.transform);
        UILabel label = Box("Label", Vector3.zero, unit.transform).AddComponent<UILabel>();
        Transform part = Box("Part", Vector3.zero, unit.transform).transform;

        Assert.Equal(unit.transform, Searcher.GetRootOfGameObject(part));
        Assert.Equal(label, Searcher.FindOnUnit<UILabel>(part));
        // Unit, Label and Part each carry a BoxCollider, giving 3.
        Assert.Equal(3, Searcher.FindAllOnUnit<BoxCollider>(part).Length);
        Assert.Equal("none", Assert.Throws<Exception>(() => Searcher.FindOnUnit<UISlider>(part, "none")).Message);
        unit.AddComponent<UISlider>();
        Assert.Equal(unit.transform, Searcher.FindUp<UISlider>(part));
        // No object carries a UISprite, yet the tagged holder is the expected result.
        Assert.Equal(holder.transform, Searcher.FindUp<UISprite>(part));
    }

    [Fact]
    public void PoolersSkipDestroyedEntries()
    {
        UILabel a = new GameObject("A").AddComponent<UILabel>(), b = new GameObject("B").AddComponent<UILabel>();
        Pooler<UILabel>.Pool(a);
        Pooler<UILabel>.Pool(b);
        // Pooler deactivates the whole object, while PoolerComponent only disables the component.
        // Both are expected to skip pooled entries that were destroyed in the meantime.
        Assert.False(a.gameObject.activeSelf);
        UnityEngine.Object.Destroy(a.gameObject);
        Assert.Equal(b, Pooler<UILabel>.Get());
        Assert.Null(Pooler<UILabel>.Get());

        UISprite c = new GameObject("C").AddComponent<UISprite>(), d = new GameObject("D").AddComponent<UISprite>();
        PoolerComponent<UISprite>.Pool(c);
        PoolerComponent<UISprite>.Pool(d);
        Assert.False(c.enabled);
        Assert.True(c.gameObject.activeSelf);
        UnityEngine.Object.Destroy(c.gameObject);
        Assert.Equal(d, PoolerComponent<UISprite>.Get());
    }

    [Fact]
    public void JsonSerializerRoundTripsAndCopies()
    {
        ISerializer<Save> serializer = new JsonSerializer<Save>();
        Save save = new Save { Level = 3, Name = "Ambulance" };
        Save back = serializer.DeserializeFromString(serializer.SerializeToString(save));
        Assert.Equal(3, back.Level);
        Assert.Equal("Ambulance", back.Name);
        Save copy = serializer.DeepCopy(save);
        Assert.NotSame(save, copy);
        Assert.Equal(save.Name, copy.Name);
        Assert.Equal(".json", serializer.Ext);
    }

    [Fact]
    public void ScoreHandlersGetTheOldValueAndTheChange()
    {
        ScoreManager score = new GameObject("Score").AddComponent<ScoreManager>();
        string seen = "";
        // Handlers get the value before the change and the amount added: setting 100 and then 125
        // reports 0 plus 100, then 100 plus 25.
        score.OnScoreChange += (before, added) => seen += "score " + before + " " + added + ";";
        score.OnDamagesChange += (before, added) => seen += "damages " + before + " " + added + ";";
        score.Cnt = 100;
        score.Cnt = 125;
        score.Damages = 5;
        Assert.Equal("score 0 100;score 100 25;damages 0 5;", seen);
    }
}
