/// <summary>
/// Trivia start script in which a state change only stores the new state and skips the base state
/// handling.
/// </summary>
public class ScriptTriviaStart : ScriptTrivia
{
    public ScriptTriviaStart(WorldToolTrivia pWorld) : base(pWorld)
    {
    }
    
    protected override void _setScriptState(ScriptTrivia._SCRIPT_STATE pState)
    {
        _state = pState;
    }
}
