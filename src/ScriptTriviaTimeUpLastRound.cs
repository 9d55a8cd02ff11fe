/// <summary>
/// Time-up sequence for the last round. A CallbackQueue, advanced from _update, plays a buzzer,
/// then a time-up voice line, then a game-over voice line, and each of these steps the queue when
/// its clip completes. _finish hides the world's tool and dispatches the PLAY_AGAIN_OPEN flow event
/// instead of restarting the round, and dispose releases the queue after base cleanup.
/// </summary>
public class ScriptTriviaTimeUpLastRound : Script
{
    protected CallbackQueue _queue;
    
    public ScriptTriviaTimeUpLastRound(WorldToolTrivia pWorld) : base(pWorld)
    {
        _queue = new CallbackQueue();
        _queue.add(0f, _playBuzzer);
        _queue.add(0.35f, _timeUpVO);
        _queue.add(0.35f, _gameOverVO);
        _queue.add(0f, _finish);
    }
    
    override public void dispose()
    {
        base.dispose();
        _queue.dispose();
        _queue = null;
    }

    override protected void _update(float dt)
    {
        base._update(dt);
        _queue.update(dt);
    }
    
    private void _playBuzzer()
    {
        SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_25", 1, true, false, false, 1f).onComplete(_queue.step);
    }
    
    private void _timeUpVO()
    {
      SoltaRa.instance.sound.playClip("Sound/vo/VO_062", 1, true, false, false, 1f).onComplete(_queue.step); 
    }
    
    private void _gameOverVO()
    {
        SoltaRa.instance.sound.playClip("Sound/vo/VO_059", 1, true, false, false, 1f).onComplete(_queue.step);
    }
    
    private void _finish()
    {
		(_world as WorldToolTrivia).tool.visible = false;
        ConstantsEvent.dispatchFlowEvent(FLOW.PLAY_AGAIN_OPEN);
    }
}
