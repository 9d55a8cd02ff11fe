/*
 * Runs a tool-guessing trivia mode: each round starts by picking distinct tools, and each question
 * shows a randomly chosen clue animation that the player answers through tool toy events.
 * _startRound leads to _startQuestion, which primes a clue and queues a script. The public methods
 * giveClue, handleCorrectAnswer, handleIncorrectAnswer, revealAnswer and completeQuestion then
 * move the question along, on to the next question, the end of the round or a time-up ending. Most
 * transitions mark the running script complete before queueing the next one. update drives three
 * shared countdowns: inactivity, hint delay and question-mark flashing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorldToolTrivia : WorldMode
{
	public enum STATE_WORLD_TRIVIA
	{
		NONE,
		QUESTION,
		REWARD,
	}
	private STATE_WORLD_TRIVIA _stateWorldTrivia;
	
	/// <summary>
	/// Compared in _gameoverTimeUp: with 3, round indices 0 and 1 get the normal time-up script and
	/// round index 2 gets the last-round one.
	/// </summary>
	private const int _ROUNDS_IN_MODE = 3;
	/// <summary>
	/// Evaluates to 180. It is sent with START_TIMER as "time" when a round starts, and with
	/// STOP_TIMER when the round's last question completes.
	/// </summary>
	public const int ROUND_TIME = 45*4;
	/// <summary>
	/// Delay before a hint appears. The countdown is armed only through _resetHintTimer, which a
	/// clue receives as a callback and finishHint calls after each hint.
	/// </summary>
	private const float _HINT_TIME = 6;
	/// <summary>
	/// Starting value of the inactivity countdown; any tool toy event restores it, and reaching
	/// zero returns to the main menu.
	/// </summary>
	private const float _INACTIVITY_TIME = 40;
	public const float VO_SPEED = 0.35f;
	
	public enum TOOL_CLUE
	{
		NONE,
		
		DRILL_1,
		DRILL_2,
		DRILL_3,
		DRILL_4,
		DRILL_5,
		DRILL_6,
		
		MEASURING_TAPE_1,
		MEASURING_TAPE_2,
		MEASURING_TAPE_3,
		MEASURING_TAPE_4,
		MEASURING_TAPE_5,
		
		HAMMER_1,
		HAMMER_2,
		HAMMER_3,
		HAMMER_4,
		HAMMER_5,
		HAMMER_6,
		
		CRESCENT_WRENCH_1,
		CRESCENT_WRENCH_2,
		CRESCENT_WRENCH_3,
		CRESCENT_WRENCH_4,
		
		PHILLIPS_SCREWDRIVER_1,
		PHILLIPS_SCREWDRIVER_2,
		PHILLIPS_SCREWDRIVER_3,
		PHILLIPS_SCREWDRIVER_4,
		
		FLATHEAD_SCREWDRIVER_1,
		FLATHEAD_SCREWDRIVER_2,
		FLATHEAD_SCREWDRIVER_3,
		FLATHEAD_SCREWDRIVER_4,
		
		PLIERS_1,
		PLIERS_2,
		PLIERS_3,
		
		SOCKET_WRENCH_1,
		SOCKET_WRENCH_2,
		SOCKET_WRENCH_3,
		SOCKET_WRENCH_4,
		
		LEVEL_1,
		LEVEL_2,
		LEVEL_3,
		LEVEL_4,
	}
	
	// The clues for each tool will be assigned to their respective tool key.
	private Dictionary<TOY_ITEM,TOOL_CLUE[]> _toolClues;
	
	protected override Type _defaultScript
	{
		get
		{
			return typeof(ScriptTriviaStart);
		}	
	}
	
	/// <summary>
	/// The primed clue is picked when a question starts. It becomes the active clue, with its tool
	/// as the expected answer, only when giveClue pops it in.
	/// </summary>
	private TOOL_CLUE _primedClue;
	private TOOL_CLUE _activeClue;
	
	private TOY_ITEM _primedClueTool;
	private TOY_ITEM _activeClueTool;
	/// <summary>
	/// Set on each wrong answer and exposed through lastSelectedTool.
	/// </summary>
	private TOY_ITEM _lastSelectedTool;
	public TOY_ITEM lastSelectedTool {
		get { return _lastSelectedTool; }
	}
	public TOY_ITEM activeClueTool {
		get { return _activeClueTool; }
	}
	public int incorrectTracker
	{
		get { return _incorrectTracker; }
	}
	
	private List<TOY_ITEM> _tools;
	private int _currentQuestion;
	/// <summary>
	/// Counts wrong answers for the current question only; _startQuestion(int) resets it to zero.
	/// </summary>
	private int _incorrectTracker;
	private int _correctTracker;
	/// <summary>
	/// Counts rounds completed through completeQuestion; a round ending on time-up leaves it
	/// unchanged. endRoundGoToNextRound opens play-again once it reaches 3.
	/// </summary>
	private int _roundTracker;
	
	private const float _QUESTION_MARK_FLASH_TIME = 0.7f;
	
	/// <summary>
	/// Number of times the question mark has been shown since flashQuestionMark; update stops
	/// flashing after the third.
	/// </summary>
	private int _questionMarkFlashCount;
	private int _hintsGiven;
	private float _hintTimer;
	/// <summary>
	/// Each of these timers is active only while positive; update subtracts dt and acts once when
	/// it crosses to zero or below.
	/// </summary>
	private float _inactivityTimer;
	private float _questionMarkFlashTimer;
	/// <summary>
	/// Set when the round timer fires. If an answer is playing at that moment, completeQuestion
	/// reads the flag and ends the game once the answer finishes.
	/// </summary>
	private bool _flagOutOfTime;
	
	private Clue _clue;
	private Answer _answer;
	private TriviaHint _hint;
	
	private MultiTool _tool;
	public MultiTool tool {
		get { return _tool; }
	}
	public Clue clue {
		get { return _clue; }
	}
	public WorkbenchTray workbenchTray {
		get { return _workbenchTray; }
	}
	
	public HammerTriviaCharacter hammerChar;
	public WorkbenchTray _workbenchTray;
	private Element _questionMark;
	
	/// <summary>
	/// Analytics parameters (event type, mode, difficulty), built once in _initWorld and reused for
	/// every LogEvent call in this mode.
	/// </summary>
	private Dictionary<String,String> _flurryParams;
	
	public WorldToolTrivia()
	{
	}

	/// <summary>
	/// Stops clue and answer voice-over before references are released. It clears collections
	/// created in _initWorld, so _initWorld must have run; base.dispose is called between clearing
	/// and nulling the fields.
	/// </summary>
	override public void dispose()
	{	
		if(_clue != null){
			_clue.stopVO();
		}
		if (_answer != null) {
			_answer.stopVO();
		}
		_toolClues.Clear();
		_tools.Clear();
		_flurryParams.Clear();
		
		base.dispose();
		_toolClues = null;
		_tools = null;
		_answer = null;
		_clue = null;
		_hint = null;
		_tool = null;
		hammerChar = null;
		_questionMark = null;
		_workbenchTray = null;
		_flurryParams = null;
	}

	protected override void _addEventListeners()
	{
		// Listeners are added after the base ones and removed before them, mirroring the
		// registration order.
		base._addEventListeners();
		SoltaRa.instance.dispatcher.addEventListener(EVENT.TRANSITION_CLOSED, _onTransitionClosed);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.TIMER_UP, _onTimerUp);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.PLAY_AGAIN, _onPlayAgain);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.TOOL_POPPED_IN_START, _onToolPoppedInStart);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.TOOL_POPPED_IN, _onToolPoppedIn);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.TOOL_POPPED_OUT, _onToolPoppedOut);
	}
	
	protected override void _removeEventListeners()
	{
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.TRANSITION_CLOSED, _onTransitionClosed);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.TIMER_UP, _onTimerUp);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.PLAY_AGAIN, _onPlayAgain);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.TOOL_POPPED_IN_START, _onToolPoppedInStart);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.TOOL_POPPED_IN, _onToolPoppedIn);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.TOOL_POPPED_OUT, _onToolPoppedOut);
		base._removeEventListeners();
	}

	/// <summary>
	/// With no answer animation playing, the game ends immediately. Otherwise only the flag is set,
	/// and completeQuestion handles the ending after the answer.
	/// </summary>
	private void _onTimerUp(WMEvent pEvent)
	{
		_flagOutOfTime = true;
		
		if(_answer == null || !_answer.playing){
			// If the answer isn't playing, then the time is up and just do the gameover now
			_gameoverTimeUp();
		}
	}
	
	/// <summary>
	/// Resets question and round counters, then restartRound zeroes score, clue state and trackers
	/// and picks fresh tools.
	/// </summary>
	private void _onPlayAgain(WMEvent pEvent)
	{
		_currentQuestion = 0;
		_roundTracker = 0;
		restartRound();
	}
	
	private void _onToolPoppedInStart(WMEvent pEvent)
	{
		_workbenchTray.toggleTreatment(true);
	}
	
	/// <summary>
	/// The tool arrives in the event data under "tool" and is cast to TOY_ITEM; once it sits in the
	/// tray, the floating MultiTool is hidden.
	/// </summary>
	private void _onToolPoppedIn(WMEvent pEvent)
	{
		_workbenchTray.setTool((TOY_ITEM)pEvent.data["tool"]);
		_tool.visible = false;
	}
	
	/// <summary>
	/// Reverses the pop-in: the tray treatment is turned off and the tool is removed.
	/// </summary>
	private void _onToolPoppedOut(WMEvent pEvent)
	{
		_workbenchTray.toggleTreatment(false);
		_workbenchTray.removeTool((TOY_ITEM)pEvent.data["tool"]);
	}
	
	override protected void _initWorld()
	{
		base._initWorld();
		// Background and tray go to the back element manager. The question mark is a child of the
		// tray and starts at alpha 0, so it stays invisible until flashQuestionMark.
		_elementManagerBack.addElement<Element>(new Element(new ElementProp() { sprite = Manifest.Sprite.lt_bg_purple, z = 5 }));
		_workbenchTray = _elementManagerBack.addElement<WorkbenchTray>(new WorkbenchTray());
		
		_questionMark = _workbenchTray.addElement<Element>(new Element(new ElementProp() { sprite = Manifest.Sprite.question_mark, x = 0, y = 100, z = -1, scale = 1, alpha = 0 } ));
		
		_tool = addElement<MultiTool>(new MultiTool(), World.WORLD_POSITION.BACK);
		
		hammerChar = addElement<HammerTriviaCharacter>(new HammerTriviaCharacter(300, 200, 0, 0.5f, -0.5f, 0, 0), World.WORLD_POSITION.BACK);
		
		_questionMarkFlashCount = 0;
		_questionMarkFlashTimer = 0;

		// _primeClues draws one entry at random from the tool's array, so only the clue values
		// listed here can be primed for a question.
		_toolClues = new Dictionary<TOY_ITEM, TOOL_CLUE[]>{
			{TOY_ITEM.DRILL, new TOOL_CLUE[]{TOOL_CLUE.DRILL_1, TOOL_CLUE.DRILL_2, TOOL_CLUE.DRILL_3, TOOL_CLUE.DRILL_4, TOOL_CLUE.DRILL_5, TOOL_CLUE.DRILL_6}},
			{TOY_ITEM.MEASURING_TAPE, new TOOL_CLUE[]{TOOL_CLUE.MEASURING_TAPE_1, TOOL_CLUE.MEASURING_TAPE_2, TOOL_CLUE.MEASURING_TAPE_3, TOOL_CLUE.MEASURING_TAPE_4, TOOL_CLUE.MEASURING_TAPE_5}},
			{TOY_ITEM.HAMMER, new TOOL_CLUE[]{TOOL_CLUE.HAMMER_1, TOOL_CLUE.HAMMER_2, TOOL_CLUE.HAMMER_3, TOOL_CLUE.HAMMER_4, TOOL_CLUE.HAMMER_5, TOOL_CLUE.HAMMER_6}},
			{TOY_ITEM.WRENCH_CRESCENT, new TOOL_CLUE[]{TOOL_CLUE.CRESCENT_WRENCH_1, TOOL_CLUE.CRESCENT_WRENCH_2, TOOL_CLUE.CRESCENT_WRENCH_4}},
			{TOY_ITEM.SCREWDRIVER_PHILLIPS, new TOOL_CLUE[]{TOOL_CLUE.PHILLIPS_SCREWDRIVER_1, TOOL_CLUE.PHILLIPS_SCREWDRIVER_2, TOOL_CLUE.PHILLIPS_SCREWDRIVER_3, TOOL_CLUE.PHILLIPS_SCREWDRIVER_4}},
			{TOY_ITEM.SCREWDRIVER_FLAT, new TOOL_CLUE[]{TOOL_CLUE.FLATHEAD_SCREWDRIVER_1, TOOL_CLUE.FLATHEAD_SCREWDRIVER_2, TOOL_CLUE.FLATHEAD_SCREWDRIVER_4}},
			{TOY_ITEM.PLIERS, new TOOL_CLUE[]{TOOL_CLUE.PLIERS_1, TOOL_CLUE.PLIERS_2, TOOL_CLUE.PLIERS_3}},
			{TOY_ITEM.WRENCH_SOCKET, new TOOL_CLUE[]{TOOL_CLUE.SOCKET_WRENCH_1, TOOL_CLUE.SOCKET_WRENCH_3, TOOL_CLUE.SOCKET_WRENCH_4}},
			{TOY_ITEM.LEVEL, new TOOL_CLUE[]{TOOL_CLUE.LEVEL_1, TOOL_CLUE.LEVEL_2, TOOL_CLUE.LEVEL_3, TOOL_CLUE.LEVEL_4}}
		};
		
		_primedClue = TOOL_CLUE.NONE;
		_activeClue = TOOL_CLUE.NONE;
		
		_primedClueTool = TOY_ITEM.NONE;
		_activeClueTool = TOY_ITEM.NONE;
		
		_correctTracker = 0;
		_incorrectTracker = 0;
		_roundTracker = 0;
		_hintTimer = 0;
		_hintsGiven = 0;
		_flagOutOfTime = false;
		// Starts the 40 inactivity countdown right away, so an idle player is returned to the menu
		// even before touching a tool.
		_resetInactivityTimer();
		
		_tools = new List<TOY_ITEM>();
		
		// The timer stays hidden and the score stays at zero until a round actually starts.
		SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.HIDE_TIMER));
		SoltaRa.instance.setInt(CLOUD.INT_SCORE, 0);
		SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.SHOW_STAR_BAR));
		
		_flurryParams = new Dictionary<string, string>();
		_flurryParams.Add(PARAM_NAME.EventType.ToString(),EVENT_TYPE.GameEvent.ToString());
		_flurryParams.Add(PARAM_NAME.ModeName.ToString(),MODE_NAME.ToolTrivia.ToString());

		// The difficulty label follows the tools-per-round setting: exactly 3 logs LittleBuilder,
		// and any other value logs BigBuilder.
		if(SoltaRa.instance.getInt(CLOUD.INT_TOOLS_PER_ROUND) == 3)
		{
			_flurryParams.Add(PARAM_NAME.Difficulty.ToString(),DIFFICULTY_TYPE.LittleBuilder.ToString());
		}
		else
		{
			_flurryParams.Add(PARAM_NAME.Difficulty.ToString(),DIFFICULTY_TYPE.BigBuilder.ToString());
		}

		ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.ModeEnter.ToString(),_flurryParams);
	}
	
	
	
	/// <summary>
	/// After the transition closes, a tray-clearing script is queued and a new round begins through
	/// the intro script.
	/// </summary>
	private void _onTransitionClosed(WMEvent pEvent)
	{
		queueScript<ScriptClearToolTray>();
		_goToNewRound();
	}
	
	/// <summary>
	/// Every tool toy event, right or wrong, restores the inactivity countdown.
	/// </summary>
	override protected void _handleToolToyEvent(TOY_ITEM pToyItem, TOY_EVENT pToyEvent, float pValue = -1.0f)
	{
		base._handleToolToyEvent(pToyItem, pToyEvent, pValue);
		_resetInactivityTimer();
	}
	
	override public void update(float dt)
	{
		base.update(dt);
		
		// Once this fires, the timer stays at or below zero, so the menu flow is dispatched only
		// once until a toy event re-arms it.
		if (_inactivityTimer > 0) {
			_inactivityTimer -= dt;
			if (_inactivityTimer <= 0) {
				ConstantsEvent.dispatchFlowEvent(FLOW.RETURN_TO_MAIN_MENU);
			}
		}
		
		if (_hintTimer > 0) {
			_hintTimer -= dt;
			if (_hintTimer <= 0) {
				// A hint is skipped if there is no clue or an answer animation is playing. In that
				// case the timer stays expired until something re-arms it.
				if (_clue != null && (_answer == null || !_answer.playing)) {
					_showHint();
				}
			}
		}
		
		if (_questionMarkFlashTimer > 0) {
			_questionMarkFlashTimer -= dt;
			if (_questionMarkFlashTimer <= 0) {
				// Flash again
				if (_questionMark.alpha < 1 && _questionMarkFlashCount < 3) {
					_questionMarkFlashCount++;
					_questionMark.alpha = 1;
					_questionMarkFlashTimer = _QUESTION_MARK_FLASH_TIME;
				}
				else if (_questionMark.alpha > 0) {
					_questionMark.alpha = 0;
					_questionMarkFlashTimer = _QUESTION_MARK_FLASH_TIME;
				}
			}
		}
	}
	
	/// <summary>
	/// Restarts the flash sequence; the first expiry, 0.7 later, shows the mark if it is hidden.
	/// </summary>
	public void flashQuestionMark() {
		_questionMarkFlashCount = 0;
		_questionMarkFlashTimer = _QUESTION_MARK_FLASH_TIME;
	}
	
	private void _resetInactivityTimer() {
		_inactivityTimer = _INACTIVITY_TIME;
	}
	
	protected void _startRound()
	{
		// The nine tools a round can draw from.
		List<TOY_ITEM> toolEnumList = new List<TOY_ITEM>{TOY_ITEM.DRILL, TOY_ITEM.HAMMER, TOY_ITEM.MEASURING_TAPE, TOY_ITEM.WRENCH_CRESCENT, TOY_ITEM.SCREWDRIVER_PHILLIPS, TOY_ITEM.SCREWDRIVER_FLAT, TOY_ITEM.PLIERS, TOY_ITEM.WRENCH_SOCKET, TOY_ITEM.LEVEL};
		
		_tools.Clear();
		int randNum = 0;
		// Each pick is removed from the list, so the round's tools are distinct; with the setting
		// at 3, three of the nine are drawn in random order. The setting is re-read on every
		// iteration.
		for (int i = 0; i < SoltaRa.instance.getInt(CLOUD.INT_TOOLS_PER_ROUND); i++) {
			randNum = SoltaRa.instance.random.getRandomInt(0, toolEnumList.Count-1);
			_tools.Add(toolEnumList[randNum]);
			toolEnumList.RemoveAt(randNum);
		}
		toolEnumList.Clear();
		toolEnumList = null;
		
		// reset number of hints before start
		_hintsGiven = 0;
		
		// Starts at question 0, then starts the round timer with ROUND_TIME of 180.
		_startQuestion(0);
		SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.START_TIMER, "time", ROUND_TIME));
	}
	
	public void startRound() 
	{
		_startRound();
	}
	
	/// <summary>
	/// Resets score, clue state and trackers, including the round counter, then starts a round
	/// directly without the intro script.
	/// </summary>
	public void restartRound()
	{
		SoltaRa.instance.setInt(CLOUD.INT_SCORE, 0);
		_primedClue = TOOL_CLUE.NONE;
		_activeClue = TOOL_CLUE.NONE;
		_primedClueTool = TOY_ITEM.NONE;
        _activeClueTool = TOY_ITEM.NONE;
		_correctTracker = 0;
		_incorrectTracker = 0;
		_roundTracker = 0;
		_hintTimer = 0;
		_flagOutOfTime = false;
		_startRound();
	}
	
	/// <summary>
	/// Appends one extra tool and moves on to it, so the round gets one more question and
	/// completeQuestion's last-question check shifts by one. Only NONE and the current answer tool
	/// are excluded, so the new tool may repeat an earlier one.
	/// </summary>
	public void addNewQuestion()
	{
		// reset number of hints before start
		_hintsGiven = 0;
		
		List<TOY_ITEM> toolEnumList = ToyManager.instance.getToolEnumList();
		// remove NONE and the current asker tool
		toolEnumList.Remove(TOY_ITEM.NONE);
		toolEnumList.Remove(_activeClueTool);
		int randNum = SoltaRa.instance.random.getRandomInt(0, toolEnumList.Count-1);
		_tools.Add(toolEnumList[randNum]);
		toolEnumList.Clear();
		toolEnumList = null;
		_startQuestion(_currentQuestion+1);
	}
	
	/* question */
	
	protected void _startQuestion(params object[] pParams)
	{
		_startQuestionScript();
	}
	
	/// <summary>
	/// Sets the index, clears the wrong-answer count, primes a random clue for that tool and queues
	/// its script. pQuestionIndex must be within _tools.
	/// </summary>
	protected void _startQuestion(int pQuestionIndex)
	{
		// set the current question = to the index passed through
		_currentQuestion = pQuestionIndex;
		
		_incorrectTracker = 0;
		_primeClues(_tools[_currentQuestion]);
		_startQuestionScript();
	}
	
	/// <summary>
	/// Marking the current script complete before queueing lets the new script take over. Clues
	/// that fit two tools get shared either scripts, PLIERS_2 gets the hammer-or-pliers script, and
	/// every other clue picks a script by the question's tool.
	/// </summary>
	protected void _startQuestionScript()
	{
		// clever way to do a queueScript preemption
		_script.setScriptComplete();
		
		switch (_primedClue) {
			case TOOL_CLUE.CRESCENT_WRENCH_3:
			case TOOL_CLUE.SOCKET_WRENCH_3:
				queueScript<ScriptTriviaWrenchEither>();
				break;
			
			case TOOL_CLUE.FLATHEAD_SCREWDRIVER_3:
			case TOOL_CLUE.FLATHEAD_SCREWDRIVER_4:
			case TOOL_CLUE.PHILLIPS_SCREWDRIVER_3:
			case TOOL_CLUE.PHILLIPS_SCREWDRIVER_4:
				queueScript<ScriptTriviaScrewdriverEither>();
				break;
			
			case TOOL_CLUE.PLIERS_2:
				queueScript<ScriptTriviaHammerOrPliers>();
				break;
			
			default:
				switch(_tools[_currentQuestion])
				{
					case TOY_ITEM.DRILL:
						queueScript<ScriptTriviaDrill>();
						break;
					case TOY_ITEM.MEASURING_TAPE:
						queueScript<ScriptTriviaMeasuringTape>();
						break;
					case TOY_ITEM.HAMMER:
						queueScript<ScriptTriviaHammer>();
						break;
					case TOY_ITEM.WRENCH_CRESCENT:
						queueScript<ScriptTriviaWrenchCrescent>();
						break;
					case TOY_ITEM.SCREWDRIVER_PHILLIPS:
						queueScript<ScriptTriviaScrewdriverPhillips>();
						break;
					case TOY_ITEM.SCREWDRIVER_FLAT:
						queueScript<ScriptTriviaScrewdriverFlat>();
						break;
					case TOY_ITEM.PLIERS:
						queueScript<ScriptTriviaPliers>();
						break;
					case TOY_ITEM.WRENCH_SOCKET:
						queueScript<ScriptTriviaWrenchSocket>();
						break;
					case TOY_ITEM.LEVEL:
						queueScript<ScriptTriviaLevel>();
						break;
				}
				break;
		}
	}
	
	// Checks pTool against its possible clues (if pTool equals TOY_ITEM.HAMMER, then _primedClue = any of the TOOL_CLUE.HAMMER_#)
	private void _primeClues(TOY_ITEM pItem)
	{
		_hideClue();
		_activeClue = TOOL_CLUE.NONE;
		_primedClue = TOOL_CLUE.NONE;
		
		_activeClueTool = TOY_ITEM.NONE;
		_primedClueTool = pItem;
		
		TOOL_CLUE[] toolCluesArray = _toolClues[pItem];
		_primedClue = toolCluesArray[SoltaRa.instance.random.getRandomInt (0, toolCluesArray.Length - 1)];
	}
	
	/// <summary>
	/// Adds one to the score, logs the step, swaps in the answer animation for the guessed tool and
	/// counts the correct answer. The question advances later, when completeQuestion is called.
	/// </summary>
	public void handleCorrectAnswer(TOY_ITEM pGuessedTool)
	{	
		_removeHint();
		// assume right answer in previous question
		SoltaRa.instance.modifyInt(CLOUD.INT_SCORE, 1);	
		
		ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.StepCorrect.ToString(),_flurryParams);
		_tellQuestionToHandleCorrectAnswer(pGuessedTool);
		
		_correctTracker++;
		_hintsGiven = 0;
	}
	
	/// <summary>
	/// Stops all sound, hides the clue and pops in the expected tool while its name is spoken. The
	/// chain continues in _revealAnswerDone and reaches completeQuestion after 0.5.
	/// </summary>
	public void revealAnswer(params object[] pParams)
	{
		SoltaRa.instance.sound.stopAllClips();
		_clue.visible = false;

		_tool.popIn(_activeClueTool);
		MultiTool.playNameVO(_activeClueTool).onComplete(_revealAnswerDone);
	}
	
	private void _revealAnswerDone() {
		_tool.popOut(_activeClueTool);
		_tween.timer(0.5f, 0f).onComplete(completeQuestion);
	}
	
	/// <summary>
	/// Hides the clue in giving-answer mode and deletes any previous answer, then builds the answer
	/// element matching pItem. NONE and unlisted values leave _answer null, so nothing more
	/// happens. For a real tool, the clue bounces out and is hidden when the tween ends.
	/// </summary>
	private void _tellQuestionToHandleCorrectAnswer(TOY_ITEM pItem)
	{
		_hideClue(true);
		  
		if(_answer != null) {
			_answer.doDelete = true;
			_answer = null;
		}

		// reset number of hints before start
		_hintsGiven = 0;
		Debug.Log("[WorldToolTrivia](_tellQuestionToHandleCorrectAnswer) - "+ _activeClue +" - "+pItem);
		
		switch (pItem) {

		case TOY_ITEM.NONE:
		default:
			_answer = null;
			break;
		case TOY_ITEM.DRILL:
			_answer = addElement<DrillTriviaAnswer>(new DrillTriviaAnswer(this), World.WORLD_POSITION.BACK);
			break;
		case TOY_ITEM.MEASURING_TAPE:
			_answer = addElement<MeasuringTapeTriviaAnswer>(new MeasuringTapeTriviaAnswer(this), World.WORLD_POSITION.BACK);
			break;
		case TOY_ITEM.HAMMER:
			_answer = addElement<HammerTriviaAnswer>(new HammerTriviaAnswer(this), World.WORLD_POSITION.BACK);
			break;
		case TOY_ITEM.WRENCH_CRESCENT:
			_answer = addElement<CrescentWrenchTriviaAnswer>(new CrescentWrenchTriviaAnswer(this), World.WORLD_POSITION.BACK);
			break;
		case TOY_ITEM.SCREWDRIVER_PHILLIPS:
			_answer = addElement<PhillipsScrewdriverAnswer>(new PhillipsScrewdriverAnswer(this), World.WORLD_POSITION.BACK);
			break;
		case TOY_ITEM.SCREWDRIVER_FLAT:
			_answer = addElement<FlatHeadScrewdriverAnswer>(new FlatHeadScrewdriverAnswer(this), World.WORLD_POSITION.BACK);
			break;
		case TOY_ITEM.PLIERS:
			_answer = addElement<PliersAnswer>(new PliersAnswer(this), World.WORLD_POSITION.BACK);
			break;
		case TOY_ITEM.WRENCH_SOCKET:
			_answer = addElement<SocketWrenchAnswer>(new SocketWrenchAnswer(this), World.WORLD_POSITION.BACK);
			break;
		case TOY_ITEM.LEVEL:
			_answer = addElement<LevelAnswer>(new LevelAnswer(this), World.WORLD_POSITION.BACK);
			break;
		}
		
		if(_answer != null) {
			_answer.handleCorrectAnswer(pItem != TOY_ITEM.NONE);
			if (pItem != TOY_ITEM.NONE) {
				WMTweenUtils.easeBounceOut(_clue, _tween, false).onComplete(()=>{
					_clue.visible = false;
				});
			}
		}
	}
	
	/// <summary>
	/// Clears the hint, counts the miss and sets the hint timer to 0, so no hint fires while the
	/// incorrect script plays. The countdown resumes only when a new clue calls _resetHintTimer.
	/// </summary>
	public void handleIncorrectAnswer(TOY_ITEM pAnswer)
	{
		_removeHint();
		_incorrectTracker++;
		_hintTimer = 0;
		_hintsGiven = 0;
		_lastSelectedTool = pAnswer;
		
		ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.StepFail.ToString(),_flurryParams);
		
		_script.setScriptComplete();
		// clever way to do a queueScript preemption
		
		_hideClue();
		queueScript<ScriptTriviaIncorrect>();
	}
	
	/// <summary>
	/// _hintsGiven picks which hint to show. Trace: the first hint shows 0 and the count becomes 1;
	/// after finishHint and 6 more, hint 1 shows and the count becomes 2; the third shows 2, resets
	/// to 0, switches to ScriptDefault, and the trailing increment leaves the count at 1.
	/// </summary>
	private void _showHint() {
		_removeHint();
		
		// do animation and trigger vo if needed
		_hint = addElement<TriviaHint>(new TriviaHint(this), World.WORLD_POSITION.BACK);
		_hint.show(_hintsGiven);
		
		// kick child to default if this is last hint
		if (_hintsGiven == 2) {
			_hintsGiven = 0;
			_script.setScriptComplete();
			// clever way to do a queueScript preemption
			queueScript<ScriptDefault>();
		}
		
		_hintsGiven++;
    }

    /// <summary>
    /// Stops the hint before flagging it for deletion; does nothing when no hint exists.
    /// </summary>
    private void _removeHint()
    {
        if (_hint != null)
        {
            _hint.stop();
            _hint.doDelete = true;
            _hint = null;
		}
	}
	
	/// <summary>
	/// A hint must exist, as _hint is used without a null check. The method deletes the hint and
	/// re-arms the 6 hint delay, so the next hint appears if the player stays idle.
	/// </summary>
	public void finishHint()
	{
		_hint.doDelete = true;
		_hint = null;
		_resetHintTimer();
	}
	
	private void _resetHintTimer() {
		_hintTimer = _HINT_TIME;
	}
	
	/// <summary>
	/// Replays the script for the current primed clue without choosing a new clue or tool.
	/// </summary>
	public void giveClueAgain() {		
		_startQuestion();
	}	

	// Pops the clue in
	public TOOL_CLUE giveClue()
	{
		_hideClue();
		if (_primedClue == TOOL_CLUE.NONE) {
			Debug.LogError("Error! Primed clue should not be NONE.");
		}
		_setActiveClue(_primedClue, _primedClueTool);
		return _activeClue;
	}
	
	public void giveClueVO() {
		if (_clue != null) {
			_clue.giveClueVO(null);
		}
	}
	
	/// <summary>
	/// isGivingAnswer is passed through to the clue; the answer element is hidden in either case.
	/// </summary>
	private void _hideClue(bool isGivingAnswer = false)
	{
		if(_clue != null){
			_clue.hide(isGivingAnswer);
		}
		if (_answer != null) {
			_answer.hide();
		}
	}
	
	/// <summary>
	/// The old clue is flagged for deletion rather than removed here. The new clue gets
	/// _resetHintTimer as a callback, so the hint delay starts only when the clue invokes it.
	/// </summary>
	private void _setActiveClue(TOOL_CLUE pClue, TOY_ITEM pTool)
	{
		// Remove current clue
		if (_clue != null) {
			_clue.doDelete = true;
			_clue = null;
		}
		
		_activeClueTool = pTool;
		_activeClue = pClue;
		_clue = _getClueFromEnum(_activeClue);
		
		if (_clue != null) {
			addElement(_clue, World.WORLD_POSITION.BACK);
			_clue.giveClue(_resetHintTimer);
		}
	}
	
	// Deals WITH the different clue animations
	private Clue _getClueFromEnum(TOOL_CLUE pEnum)
	{
		
		switch (pEnum) {

			case TOOL_CLUE.DRILL_1:
				return new DrillTriviaClue1(this);
			case TOOL_CLUE.DRILL_2:
				return new DrillTriviaClue2(this);
			case TOOL_CLUE.DRILL_3:
				return new DrillTriviaClue3(this);
			case TOOL_CLUE.DRILL_4:
				return new DrillTriviaClue4(this);
			case TOOL_CLUE.DRILL_5:
				return new DrillTriviaClue5(this);
			case TOOL_CLUE.DRILL_6:
				return new DrillTriviaClue6(this);
				
			case TOOL_CLUE.MEASURING_TAPE_1:
				return new MeasuringTapeTriviaClue1(this);
			case TOOL_CLUE.MEASURING_TAPE_2:
				return new MeasuringTapeTriviaClue2(this);
			case TOOL_CLUE.MEASURING_TAPE_3:
				return new MeasuringTapeTriviaClue3(this);
			case TOOL_CLUE.MEASURING_TAPE_4:
				return new MeasuringTapeTriviaClue4(this);
			case TOOL_CLUE.MEASURING_TAPE_5:
				return new MeasuringTapeTriviaClue5(this);
				
			case TOOL_CLUE.HAMMER_1:
				return new HammerTriviaClue1(this);
			case TOOL_CLUE.HAMMER_2:
				return new HammerTriviaClue2(this);
			case TOOL_CLUE.HAMMER_3:
				return new HammerTriviaClue3(this);
			case TOOL_CLUE.HAMMER_4:
				return new HammerTriviaClue4(this);
			case TOOL_CLUE.HAMMER_5:
				return new HammerTriviaClue5(this);
			case TOOL_CLUE.HAMMER_6:
				return new HammerTriviaClue6(this);
				
			case TOOL_CLUE.CRESCENT_WRENCH_1:
				return new CrescentWrenchTriviaClue1(this);
			case TOOL_CLUE.CRESCENT_WRENCH_2:
				return new CrescentWrenchTriviaClue2(this);
			case TOOL_CLUE.CRESCENT_WRENCH_3:
				return new CrescentWrenchTriviaClue3(this);
			case TOOL_CLUE.CRESCENT_WRENCH_4:
				return new CrescentWrenchTriviaClue4(this);
				
			case TOOL_CLUE.PHILLIPS_SCREWDRIVER_1:
				return new PhillipsScrewdriverClue1(this);
			case TOOL_CLUE.PHILLIPS_SCREWDRIVER_2:
				return new PhillipsScrewdriverClue2(this);
			case TOOL_CLUE.PHILLIPS_SCREWDRIVER_3:
				return new PhillipsScrewdriverClue3(this);
			case TOOL_CLUE.PHILLIPS_SCREWDRIVER_4:
				return new PhillipsScrewdriverClue4(this);
			case TOOL_CLUE.FLATHEAD_SCREWDRIVER_1:
				return new FlatheadScrewdriverClue1(this);
			case TOOL_CLUE.FLATHEAD_SCREWDRIVER_2:
				return new FlatheadScrewdriverClue2(this);
			case TOOL_CLUE.FLATHEAD_SCREWDRIVER_3:
				return new FlatheadScrewdriverClue3(this);
			case TOOL_CLUE.FLATHEAD_SCREWDRIVER_4:
				return new FlatheadScrewdriverClue4(this);
				
			case TOOL_CLUE.PLIERS_1:
				return new PliersClue1(this);
			case TOOL_CLUE.PLIERS_2:
				return new PliersClue2(this);
			case TOOL_CLUE.PLIERS_3:
				return new PliersClue3(this);

			case TOOL_CLUE.SOCKET_WRENCH_1:
				return new SocketWrenchClue1(this);
			case TOOL_CLUE.SOCKET_WRENCH_2:
				return new SocketWrenchClue2(this);
			case TOOL_CLUE.SOCKET_WRENCH_3:
				return new SocketWrenchClue3(this);
			case TOOL_CLUE.SOCKET_WRENCH_4:
				return new SocketWrenchClue4(this);
			case TOOL_CLUE.LEVEL_1:
				return new LevelClue1(this);
			case TOOL_CLUE.LEVEL_2:
				return new LevelClue2(this);
			case TOOL_CLUE.LEVEL_3:
				return new LevelClue3(this);
			case TOOL_CLUE.LEVEL_4:
				return new LevelClue4(this);
			default:
				return null;
		}
	}
	
	/* events */
	
	public void completeQuestion()
	{
		_hintTimer = 0;
		_hintsGiven = 0;
		_hideClue();
		
		if(_flagOutOfTime && _currentQuestion != _tools.Count -1) { // last question isn't timed out
			_gameoverTimeUp();
		}
		else if(_currentQuestion == _tools.Count -1) {
			SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.STOP_TIMER, "time", ROUND_TIME));
			_roundTracker++;
			queueScript<ScriptStickers>();
			_endRound();
		}
		else {
			_startQuestion(_currentQuestion+1);
		}
	}
	
	
	
	/// <summary>
	/// Zeroes the score, logs the round start and switches to the intro script.
	/// </summary>
	private void _goToNewRound()
	{
		SoltaRa.instance.setInt(CLOUD.INT_SCORE, 0);
		
		ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.RoundStart.ToString(),_flurryParams);
		
		// clever way to do a queueScript preemption
		_script.setScriptComplete();
		
		queueScript<ScriptTriviaIntro>();
	}
	
	private void _setStateWorldToolTrivia(STATE_WORLD_TRIVIA pState)
	{
		_stateWorldTrivia = pState;
		
		switch (_stateWorldTrivia)
		{
			case STATE_WORLD_TRIVIA.QUESTION:
				break;
			case STATE_WORLD_TRIVIA.REWARD:
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// params lets this serve as a generic callback; the arguments are ignored.
	/// </summary>
	private void _endRound(params object[] pParams)
	{
		// clever way to do a queueScript preemption
		_script.setScriptComplete();
		queueScript<ScriptTriviaRoundEnd>();
	}
	
	/// <summary>
	/// With _roundTracker at 3, the mode is logged as finished and the play-again flow opens;
	/// otherwise another round starts through the intro.
	/// </summary>
	public void endRoundGoToNextRound()
	{
		SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.HIDE_TIMER));
		
		ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.RoundFinish.ToString(),_flurryParams);
		
		if(_roundTracker == 3) // to play again
		{
			ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.ModeFinish.ToString(),_flurryParams);
			ConstantsEvent.dispatchFlowEvent(FLOW.PLAY_AGAIN_OPEN);
		}
		else
		{
			_goToNewRound();
		}
	}
	
	/// <summary>
	/// Clears hint state, ends the current script and silences all sound before queueing a time-up
	/// script. A _roundTracker of 0 or 1 gives ScriptTriviaTimeUp; 2 or more gives the last-round
	/// variant.
	/// </summary>
	private void _gameoverTimeUp()
	{
		_hintTimer = 0;
		_hintsGiven = 0;
		// clever way to do a queueScript preemption
		_script.setScriptComplete();
		SoltaRa.instance.sound.stopAllClips();
		
		if(_roundTracker < _ROUNDS_IN_MODE -1) {
			queueScript<ScriptTriviaTimeUp>();
		}
		else {
			queueScript<ScriptTriviaTimeUpLastRound>();
		}
	}
}
