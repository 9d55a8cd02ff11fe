/// <summary>
/// Time-up sequence for a round that is not the last. A CallbackQueue, advanced from _update, plays
/// a buzzer, then a time-up voice line, then a play-again voice line, and each of these calls
/// _queue.step when its clip completes. _finish then hides the world's tool and restarts the round.
/// The constructor's add order sets the sequence, and dispose releases the queue after base
/// cleanup.
/// </summary>
public class ScriptTriviaTimeUp : Script
{
    protected CallbackQueue _queue;
    
    public ScriptTriviaTimeUp(WorldToolTrivia pWorld) : base(pWorld)
    {
        _queue = new CallbackQueue();
        _queue.add(0f, _playBuzzer);
        _queue.add(0.35f, _timeUpVO);
        _queue.add(0.35f, _playAgainVO);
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
    
    private void _playAgainVO()
    {
        SoltaRa.instance.sound.playClip("Sound/vo/VO_101", 1, true, false, false, 1f).onComplete(_queue.step);
    }
    
    private void _finish()
    {
		(_world as WorldToolTrivia).tool.visible = false;
        (_world as WorldToolTrivia).restartRound();
    }
}
