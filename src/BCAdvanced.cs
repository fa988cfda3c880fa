using System;

/// <summary>
/// A BC that calls onCompleted when its routine runs to the end, and onFailed on Stop(true).
/// </summary>
public class BCAdvanced : BC
{
    private Action _onCompleted, _onFailed;

    public BCAdvanced(Action onCompleted, Action onFailed)
    {
        _onCompleted = onCompleted;
        _onFailed = onFailed;
    }

    public override void Stop(bool failed)
    {
        base.Stop(failed);
        if (failed && _onFailed != null)
            _onFailed();
    }

    protected override void OnCompleted()
    {
        if (_onCompleted != null)
            _onCompleted();
    }
}
