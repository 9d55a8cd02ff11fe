/*
 * Runs a timed game mode in which each round picks a run of tools and, for each one, shows a
 * randomly chosen problem that calls for that tool, moving between steps by queuing scripts on the
 * base world. Control runs from _onTransitionClosed or _onPlayAgain into _goToNewRound. From
 * there, startRound fills _tools and starts question 0. _startQuestion primes a clue and queues
 * the tool's script, and giveClue turns the primed clue into a live problem element. Answers go
 * through handleCorrectAnswer or handleIncorrectAnswer, and completeQuestion then advances,
 * appends a question or ends the round. Shared state includes the shrinking clue pool
 * _roundToolClues, the per-slot record _roundClues used by repeat rounds, and _hintTimer, which
 * update counts down to fire hints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


/// <summary>
/// Overrides the WorldMode lifecycle hooks (_initWorld, dispose, listener setup and update) and
/// adds the public calls that the scripts and problem elements use to drive questions, hints and
/// clues.
/// </summary>
public class WorldFixItFast : WorldMode {
    /// <summary>
    /// Stored only by _setStateWorldFixItFast, and no case of its switch acts on the value.
    /// </summary>
    public enum STATE_WORLD_FIXIT {
        NONE = 0,
        /////
        // USER STATES
        QUESTION,
        REWARD,
    };

    /// <summary>
    /// Each value except NONE picks one problem element class in _getProblemFromEnum, and
    /// _constToolClues groups the values by tool. The DRILL_OR_PHILLIPS_HEAD group belongs to
    /// SCREWDRIVER_PHILLIPS in that table.
    /// </summary>
    public enum TOOL_CLUE { NONE = 0, DRILL_1, DRILL_2, DRILL_3, DRILL_OR_PHILLIPS_HEAD_1, DRILL_OR_PHILLIPS_HEAD_2, DRILL_OR_PHILLIPS_HEAD_3, FLAT_HEAD_1, FLAT_HEAD_2, FLAT_HEAD_3, MEASURING_TAPE_1, MEASURING_TAPE_2, MEASURING_TAPE_3, MEASURING_TAPE_4, HAMMER_1, HAMMER_2, HAMMER_3, HAMMER_4, WRENCH_1, WRENCH_2, WRENCH_3, WRENCH_4, CRESENT_WRENCH_1, CRESENT_WRENCH_2, PLIERS_1, PLIERS_2, PLIERS_3, LEVEL_1, LEVEL_2 }

    private STATE_WORLD_FIXIT _stateWorldFixIt;

    // constants
    private const int _ROUNDS_IN_MODE   = 3;
    /// <summary>
    /// Sent as the "time" value of both the START_TIMER and STOP_TIMER events.
    /// </summary>
    public const int ROUND_TIME        = 180;
    /// <summary>
    /// _resetHintTimer arms _hintTimer with this value, and update counts it down by dt, showing a
    /// hint when it reaches zero.
    /// </summary>
    private const float _HINT_TIME     = 6.0f;
    public const float VO_SPEED        = 0.25f;
    /// <summary>
    /// Used as the position of the workbench tray and the multitool, and as the point
    /// moveToolToToolTray sends the tool back to.
    /// </summary>
    private const float _TOOL_START_X  = 0.0f;
    private const float _TOOL_START_Y  = 0.0f;

    /// <summary>
    /// The clue _primeClues chose for the current question that has not been shown yet; giveClue
    /// promotes it to _activeClue and builds its problem.
    /// </summary>
    private TOOL_CLUE _primedClue;
    private TOOL_CLUE _activeClue;

    /// <summary>
    /// The tool that _primedClue belongs to; _setActiveClue copies it into _activeClueTool.
    /// </summary>
    private TOY_ITEM _primedClueTool;
    private TOY_ITEM _activeClueTool;

    /// <summary>
    /// Set only by handleIncorrectAnswer, to the wrong tool the player picked.
    /// </summary>
    private TOY_ITEM _lastSelectedTool;

    /// <summary>
    /// Fixed table of the clues each tool can use, built once in _initWorld. It refills
    /// _roundToolClues and serves as the fallback when a tool's pool is empty.
    /// </summary>
    private Dictionary<TOY_ITEM, TOOL_CLUE[]>          _constToolClues;
    /// <summary>
    /// Working copy of _constToolClues: used clues are removed and tools left with no clues are
    /// dropped. Only _resetRoundClues refills it, at init and on play again, so clues are not
    /// reused across the rounds of one play-through.
    /// </summary>
    private Dictionary<TOY_ITEM, List<TOOL_CLUE>>      _roundToolClues;
    /// <summary>
    /// Tools for the current round, indexed by _currentQuestion; each failed alternate appends one
    /// more entry through addNewQuestion.
    /// </summary>
    private List<TOY_ITEM>                             _tools;
    /// <summary>
    /// Clue shown at each of the first five question slots, so that a repeated round shows the same
    /// clues again; _goToNewRound resets every slot to NONE.
    /// </summary>
    private TOOL_CLUE[]                                _roundClues;
    private Dictionary<string, string>                 _flurryParams;

    /// <summary>
    /// Problem element for the active clue; _setActiveClue deletes the old one before creating the
    /// next.
    /// </summary>
    private FixItFastProblem _problem;
    private FixItFastHint _hint;

    private MultiTool _tool;
    private SpineAnimatedElement _clue;
    public HammerTriviaCharacter hammerChar;
    public WorkbenchTray _workbenchTray;

    // state tracking
    private int _currentQuestion;
    /// <summary>
    /// Reset to 0 by _startQuestion for each question and incremented on each wrong answer.
    /// </summary>
    private int _incorrectTracker;
    /// <summary>
    /// Number of completed rounds. completeQuestion increments it on the last question, and it is
    /// compared against _ROUNDS_IN_MODE to end the mode.
    /// </summary>
    private int _roundTracker;
    /// <summary>
    /// Hint level passed to FixItFastHint.show; _showHint restarts the sequence after level 3.
    /// </summary>
    private int _hintsGiven;

    private float _hintTimer;

    /// <summary>
    /// Set by TIMER_UP. If the question in progress was already answered correctly,
    /// completeQuestion ends the game when that question finishes, unless it is the last question
    /// of the round.
    /// </summary>
    private bool _flagOutOfTime;
    /// <summary>
    /// True from restartRound until the next _goToNewRound. While set, startRound keeps _tools and
    /// _primeClues reuses the clues recorded in _roundClues.
    /// </summary>
    private bool _isRepeatingRound;

    public MultiTool tool {
        get { return _tool; }
    }

    public SpineAnimatedElement clue {
        get { return _clue; }
    }

    public FixItFastProblem problem {
        get { return _problem; }
    }

    public TOY_ITEM lastSelectedTool {
        get { return _lastSelectedTool; }
    }

	public WorkbenchTray workbenchTray {
		get { return _workbenchTray; }
	}

	public TOY_ITEM activeClueTool {
		get { return _activeClueTool; }
	}

    public int incorrectTracker {
        get { return _incorrectTracker; }
    }

    public WorldFixItFast() : base() { }

    /// <summary>
    /// Stops any voice-over, empties the collections, runs base.dispose and only then drops the
    /// field references, so the base teardown still runs while this class's element fields are set.
    /// </summary>
    override public void dispose() {
        if (_problem != null) { _problem.stopVO(); }

        _constToolClues.Clear();

        // Clearing each list changes only the list, not the dictionary, so enumerating Keys stays
        // valid here.
        foreach (var key in _roundToolClues.Keys) {
            if (_roundToolClues[key] != null) { _roundToolClues[key].Clear(); }
        }
        _roundToolClues.Clear();

        _tools.Clear();

        _flurryParams.Clear();

        base.dispose();

        _constToolClues = null;
        _roundToolClues = null;
        _tools          = null;
        _roundClues     = null;
        _flurryParams   = null;

        _problem        = null;
        _hint           = null;
        _tool           = null;
        _clue           = null;

        hammerChar = null;

        _workbenchTray = null;
    }

    override protected Type _defaultScript {
        get { return typeof(ScriptFixItFastStart); }
    }

    /// <summary>
    /// These five handlers must stay in step with the removals in _removeEventListeners.
    /// </summary>
    override protected void _addEventListeners() {
        base._addEventListeners();

        SoltaRa.instance.dispatcher.addEventListener(EVENT.TRANSITION_CLOSED,   _onTransitionClosed);
        SoltaRa.instance.dispatcher.addEventListener(EVENT.TIMER_UP,            _onTimerUp);
        SoltaRa.instance.dispatcher.addEventListener(EVENT.PLAY_AGAIN,          _onPlayAgain);
        SoltaRa.instance.dispatcher.addEventListener(EVENT.TOOL_POPPED_IN,      _onToolPoppedIn);
        SoltaRa.instance.dispatcher.addEventListener(EVENT.TOOL_POPPED_OUT,     _onToolPoppedOut);
    }

    /// <summary>
    /// Removes the same five handlers before the base removes its own, which reverses the order
    /// used when adding them.
    /// </summary>
    override protected void _removeEventListeners() {
        SoltaRa.instance.dispatcher.removeEventListener(EVENT.TRANSITION_CLOSED,    _onTransitionClosed);
        SoltaRa.instance.dispatcher.removeEventListener(EVENT.TIMER_UP,             _onTimerUp);
        SoltaRa.instance.dispatcher.removeEventListener(EVENT.PLAY_AGAIN,           _onPlayAgain);
        SoltaRa.instance.dispatcher.removeEventListener(EVENT.TOOL_POPPED_IN,       _onToolPoppedIn);
        SoltaRa.instance.dispatcher.removeEventListener(EVENT.TOOL_POPPED_OUT,      _onToolPoppedOut);

        base._removeEventListeners();
    }

    /// <summary>
    /// With no problem, or one not yet answered correctly, the game ends at once. After a correct
    /// answer the flag alone lets completeQuestion decide once the answer sequence finishes.
    /// </summary>
    private void _onTimerUp(WMEvent pEvent) {
        _flagOutOfTime = true;
        if (_problem == null || !_problem.answeredCorrectly) {
            _gameoverTimeUp();
        }
    }

    /// <summary>
    /// Resets question and round counters and refills the clue pool so a new play-through has every
    /// clue again. _tools is rebuilt later by startRound, because _goToNewRound clears the repeat
    /// flag.
    /// </summary>
    private void _onPlayAgain(WMEvent pEvent) {
        _currentQuestion  = 0;
        _roundTracker     = 0;

        _resetRoundClues();

        _goToNewRound();
    }

    /// <summary>
    /// The event's "tool" entry is cast to TOY_ITEM and placed on the tray, and the floating
    /// multitool is hidden while the tool sits there.
    /// </summary>
    private void _onToolPoppedIn(WMEvent pEvent) {
        _workbenchTray.setTool((TOY_ITEM) pEvent.data["tool"]);

        _tool.visible = false;
    }

    /// <summary>
    /// Turns the tray treatment off before taking the named tool off the tray.
    /// </summary>
    private void _onToolPoppedOut(WMEvent pEvent) {
        _workbenchTray.toggleTreatment(false);

        _workbenchTray.removeTool((TOY_ITEM) pEvent.data["tool"]);
    }

    /// <summary>
    /// Builds the scene elements first, then the clue tables. _resetRoundClues needs both
    /// dictionaries to exist before it runs.
    /// </summary>
    override protected void _initWorld() {
        base._initWorld();

        _elementManagerBack.addElement<Element>(new Element(new ElementProp() {
            sprite = Manifest.Sprite.lt_bg_orange,
            z = 5.0f,
        }));

        _workbenchTray = _elementManagerBack.addElement<WorkbenchTray>(new WorkbenchTray("fif", _TOOL_START_X, _TOOL_START_Y, 4.0f,  0.6f, 0f, 0f, 0f));

        // Created at the tool start position; moveToolToToolTray below sends it to the same point.
        _tool = this.addElement<MultiTool>(new MultiTool("fif", _TOOL_START_X, _TOOL_START_Y, -1.0f, 0.6f, 0f, 0f, 0f), WORLD_POSITION.BACK);
        _clue = this.addElement<SpineAnimatedElement>(new SpineAnimatedElement(new ElementProp() { asset = "Prefabs/Objects/Objects", scale = 0.6f }), WORLD_POSITION.BACK);
        _clue.setSkin("wood");
        _clue.visible = false;

        moveToolToToolTray();

        hammerChar = this.addElement<HammerTriviaCharacter>(new HammerTriviaCharacter(300.0f, 200.0f, 0f, 0.5f, -0.5f, 0f, 0f), WORLD_POSITION.BACK);

        // The number of clues per tool caps how often startRound can pick that tool in one round.
        // For example, LEVEL has two clues, so it appears at most twice while both remain in the
        // pool.
        _constToolClues = new Dictionary<TOY_ITEM, TOOL_CLUE[]> {
            { TOY_ITEM.HAMMER,              new TOOL_CLUE[] { TOOL_CLUE.HAMMER_1, TOOL_CLUE.HAMMER_2, TOOL_CLUE.HAMMER_3, TOOL_CLUE.HAMMER_4 } },
            { TOY_ITEM.DRILL,               new TOOL_CLUE[] { TOOL_CLUE.DRILL_1, TOOL_CLUE.DRILL_2, TOOL_CLUE.DRILL_3 } },
            { TOY_ITEM.SCREWDRIVER_FLAT,    new TOOL_CLUE[] { TOOL_CLUE.FLAT_HEAD_1, TOOL_CLUE.FLAT_HEAD_2, TOOL_CLUE.FLAT_HEAD_3 } },
            { TOY_ITEM.SCREWDRIVER_PHILLIPS,new TOOL_CLUE[] { TOOL_CLUE.DRILL_OR_PHILLIPS_HEAD_1, TOOL_CLUE.DRILL_OR_PHILLIPS_HEAD_2, TOOL_CLUE.DRILL_OR_PHILLIPS_HEAD_3 } },
            { TOY_ITEM.WRENCH_CRESCENT,     new TOOL_CLUE[] { TOOL_CLUE.CRESENT_WRENCH_1, TOOL_CLUE.CRESENT_WRENCH_2 } },
            { TOY_ITEM.MEASURING_TAPE,      new TOOL_CLUE[] { TOOL_CLUE.MEASURING_TAPE_1, TOOL_CLUE.MEASURING_TAPE_2, TOOL_CLUE.MEASURING_TAPE_3, TOOL_CLUE.MEASURING_TAPE_4 } },
            { TOY_ITEM.PLIERS,              new TOOL_CLUE[] { TOOL_CLUE.PLIERS_1, TOOL_CLUE.PLIERS_2, TOOL_CLUE.PLIERS_3 } },
            { TOY_ITEM.WRENCH_SOCKET,       new TOOL_CLUE[] { TOOL_CLUE.WRENCH_1, TOOL_CLUE.WRENCH_2, TOOL_CLUE.WRENCH_3, TOOL_CLUE.WRENCH_4 } },
            { TOY_ITEM.LEVEL,               new TOOL_CLUE[] { TOOL_CLUE.LEVEL_1, TOOL_CLUE.LEVEL_2 } },
        }; // dictionary of constant values

        _roundToolClues = new Dictionary<TOY_ITEM, List<TOOL_CLUE>>(); // dictionary of random values using constants

        // Copies every constant clue list into fresh lists, so removing clues during play never
        // alters _constToolClues.
        _resetRoundClues();

        _tools          = new List<TOY_ITEM>();
        // Five slots, matching the _currentQuestion < 5 checks in _primeClues and the trim in
        // startRound.
        _roundClues     = new TOOL_CLUE[5];

        _primedClue         = TOOL_CLUE.NONE;
        _activeClue         = TOOL_CLUE.NONE;

        _primedClueTool     = TOY_ITEM.NONE;
        _activeClueTool     = TOY_ITEM.NONE;

        _incorrectTracker   = 0;

        _roundTracker       = 0;

        _hintTimer          = 0.0f; // if set to 0, stays inactive; else, accumulates time to elapse
        _hintsGiven         = 0;

        _flagOutOfTime      = false;
        _isRepeatingRound   = false;

        SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.HIDE_TIMER));  // hide timer
        SoltaRa.instance.setInt(CLOUD.INT_SCORE, 0);  // init value to 0 in case we did a repeat and have something set already

        SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.SHOW_STAR_BAR));  // show star bar

        /////
        // set up analytic trackers
        _flurryParams = new Dictionary<string, string> {
            {  PARAM_NAME.EventType.ToString(), EVENT_TYPE.GameEvent.ToString() },
            {  PARAM_NAME.ModeName.ToString(), MODE_NAME.FixItFast.ToString() },
        };

        // A value of exactly 3 tools per round is labelled LittleBuilder; any other value is
        // labelled BigBuilder.
        if (SoltaRa.instance.getInt(CLOUD.INT_TOOLS_PER_ROUND) == 3) {
            _flurryParams.Add(PARAM_NAME.Difficulty.ToString(), DIFFICULTY_TYPE.LittleBuilder.ToString());
        } else {
            _flurryParams.Add(PARAM_NAME.Difficulty.ToString(), DIFFICULTY_TYPE.BigBuilder.ToString());
        }

        ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.ModeEnter.ToString(), _flurryParams);
        /////
    }

    /// <summary>
    /// Queues the tray-clearing script and then enters the new-round flow.
    /// </summary>
    private void _onTransitionClosed(WMEvent pEvent) {
        queueScript<ScriptClearToolTray>();
        _goToNewRound();
    }

    /// <summary>
    /// The hint countdown fires once per arming, because after it drops to zero or below, the outer
    /// check fails until _resetHintTimer sets it again. Armed at 6.0 with dt of 0.016, it fires
    /// after about 375 frames.
    /// </summary>
    public override void update(float dt) {
        base.update(dt);

        if (_hintTimer > 0.0f) {
            _hintTimer -= dt;
            if (_hintTimer <= 0.0f) {
                // An expiry during playback is dropped, not deferred; the timer stays spent until
                // something re-arms it.
                if (_problem != null && _problem.playing) {
                    // if you are playing, you will give hints already, want to skip it here, so that we don't fire up script for hints incorrectly
                } else {
                    _showHint();
                }
            }
        }
    }

    /// <summary>
    /// Clears each old list and the dictionary, then rebuilds one new list per tool in
    /// _constToolClues.
    /// </summary>
    private void _resetRoundClues() {
        // reset dictionary values
        foreach (var key in _roundToolClues.Keys) {
            if (_roundToolClues[key] != null) { _roundToolClues[key].Clear(); }
        }
        _roundToolClues.Clear();

        foreach (var key in _constToolClues.Keys) {
            _roundToolClues.Add(key, new List<TOOL_CLUE>());

            foreach (TOOL_CLUE clue in _constToolClues[key]) {
                _roundToolClues[key].Add(clue);
            }
        }
        /////
    }

    //#########################################
    // guts of the game
    // start of new round, as current clue finished
    public void startRound() {
        // only re-populate list with clues if the user did not select "repeat round"
        if (!_isRepeatingRound) {
            // create list of viable TOY_ITEMS
            List<TOY_ITEM> viableTools = new List<TOY_ITEM>();
            // Only tools that still have unused clues in the pool can be picked.
            foreach (TOY_ITEM key in _roundToolClues.Keys) {
                viableTools.Add(key);
            }

            // determine next tools in coming rounds
            _tools.Clear();
            int randomIndex = 0;
            // The tool count is read from the cloud setting on every pass. If viableTools empties
            // early, _tools ends up shorter than that count.
            for (int i = 0; i < SoltaRa.instance.getInt(CLOUD.INT_TOOLS_PER_ROUND); ++i) {
                if (viableTools.Count > 0) {
                    // Draws an index from 0 to Count-1 in viableTools.
                    randomIndex = SoltaRa.instance.random.getRandomInt(0, viableTools.Count-1);

                    _tools.Add(viableTools[randomIndex]);

                    // remove any TOY_ITEMS that no longer have enough TOOL_CLUES
                    if (_frequencyOf(_tools, viableTools[randomIndex]) >= _roundToolClues[viableTools[randomIndex]].Count()) { // [viableTools[x]] is the same as getting the TOY_ITEM at the randomIndex
                        viableTools.RemoveAt(randomIndex);
                    }
                }
            }

            viableTools.Clear();
            viableTools = null;
        } else { // keep the first 5 tools of the shuffled deck we already had, _tools
            // Wrong answers append extra questions to _tools, so a repeat trims back to the tools
            // picked for the round, at most 5. _roundClues holds 5 slots, which this trim keeps in
            // step with.
            int roundToolCount = Math.Min(5, SoltaRa.instance.getInt(CLOUD.INT_TOOLS_PER_ROUND));
            // For example, with 3 tools per round and two failed alternates, _tools holds 5
            // entries and is cut back to 3.
            if (_tools.Count > roundToolCount) { _tools.RemoveRange(roundToolCount, _tools.Count - roundToolCount); }
        }
        /////
        _hintsGiven = 0;
        // Question 0 is started before the timer begins.
        _startQuestion(0);
        
        // Clears any out-of-time flag left from the last round so it cannot end this one.
        _flagOutOfTime = false;
        SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.START_TIMER, "time", ROUND_TIME));
    }

    // button is disabled if you are on a stardrop question
    public void restartRound() {
        // Keeps _tools and _roundClues as they are, so startRound replays the same tools with the
        // same clues. Score, clue state and the hint timer are reset.
        _isRepeatingRound = true;

        SoltaRa.instance.setInt(CLOUD.INT_SCORE, 0);

        _primedClue = TOOL_CLUE.NONE;
        _activeClue = TOOL_CLUE.NONE;

        _primedClueTool = TOY_ITEM.NONE;
        _activeClueTool = TOY_ITEM.NONE;

        _incorrectTracker = 0;

        _hintTimer = 0;

        _flagOutOfTime = false;
        startRound();
    }

    /////
    // REQ: there should always be at least one tool_clue for each tool type
    private void _primeClues(TOY_ITEM pItem) {
        // Stops the previous problem's voice-over before the clue state is cleared.
        _hideClue();

        _activeClue = TOOL_CLUE.NONE;
        _primedClue = TOOL_CLUE.NONE;

        _activeClueTool = TOY_ITEM.NONE;
        _primedClueTool = pItem;

        List<TOOL_CLUE> clueSet;
        if (_currentQuestion < 5) {
            if (_roundToolClues.ContainsKey(pItem)) {
                clueSet = _roundToolClues[pItem];
            } else {
                Debug.Log("Round tools did not contain " + pItem);
                // Every tool in _tools comes from the keys of _constToolClues, so this lookup
                // finds an entry.
                clueSet = _constToolClues[pItem].ToList<TOOL_CLUE>(); // should never be game over b/c of this
            }
        } else {  // 6th tool being presented-- the game doesn't start until you hit it
            clueSet = _constToolClues[pItem].ToList<TOOL_CLUE>();
        }

        // In a repeat round a recorded slot reuses its clue without touching the pool; only an
        // unrecorded slot draws and consumes a new one.
        if (_isRepeatingRound && _currentQuestion < 5) {
            // if you have been forced into a repeat round, load up the previously viewed clue to present to the user
            if (_roundClues[_currentQuestion] != TOOL_CLUE.NONE) {
                _primedClue = _roundClues[_currentQuestion];
            } else { // pick from clueSet
                _primedClue = clueSet[SoltaRa.instance.random.getRandomInt(0, clueSet.Count() - 1)];
                _roundClues[_currentQuestion] = _primedClue;
                if (_roundToolClues.ContainsKey(pItem)) {
                    _roundToolClues[pItem].Remove(_primedClue);
                    if (_roundToolClues[pItem].Count <= 0) {
                        _roundToolClues.Remove(pItem);
                    }
                }
            }
        } else {  // else pick the next primed clue in the round list
            // Taken in a normal round, and in a repeat round for slots past the fifth.
            _primedClue = clueSet[SoltaRa.instance.random.getRandomInt(0, clueSet.Count() - 1)];
            if (_currentQuestion < 5) { // unless you are already on the sixth question, in which case don't bother updating your round list
                _roundClues[_currentQuestion] = _primedClue;
                if (_roundToolClues.ContainsKey(pItem)) {
                    _roundToolClues[pItem].Remove(_primedClue);
                    if (_roundToolClues[pItem].Count <= 0) {
                        _roundToolClues.Remove(pItem);
                    }
                }
            }
        }

        clueSet = null;
    }
    //
    /////

    private void _goToNewRound() {
        _isRepeatingRound = false;

        for(int i = 0; i < _roundClues.Length; ++i) {_roundClues[i] = TOOL_CLUE.NONE;}

        SoltaRa.instance.setInt(CLOUD.INT_SCORE, 0);

        ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.RoundStart.ToString(), _flurryParams);
        _script.setScriptComplete();
        queueScript<ScriptFixItFastIntro>();
    }

    private void _endRound() {
        // Ends the running script before queuing the round-end script.
        _script.setScriptComplete();
        queueScript<ScriptFixItFastRoundEnd>();
    }

    /// <summary>
    /// Hides the timer and logs the finish. Once _roundTracker reaches 3 completed rounds it opens
    /// the play-again flow; otherwise it starts the next round.
    /// </summary>
    public void endRoundGoToNextRound() {
        SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.HIDE_TIMER));  // hide timer

        Debug.Log("ROUND COMPLETE: " + _roundTracker);

        ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.RoundFinish.ToString(), _flurryParams);

        if (_roundTracker >= _ROUNDS_IN_MODE) {
            ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.ModeFinish.ToString(), _flurryParams);
            ConstantsEvent.dispatchFlowEvent(FLOW.PLAY_AGAIN_OPEN);
        } else {
            _goToNewRound();
        }
    }

    /// <summary>
    /// Replays the current question's script without re-priming, so the same primed clue stays in
    /// place; giveClueAgain uses this.
    /// </summary>
    protected void _startQuestion() {
        _startQuestionScript();
    }

    /// <summary>
    /// Sets the slot and resets the wrong-answer count, then primes a clue for that slot's tool
    /// before the script is queued.
    /// </summary>
    protected void _startQuestion(int pQuestionIndex) {
        _currentQuestion = pQuestionIndex;
        _incorrectTracker = 0; // number of times you get this wrong for each set 
        _primeClues(_tools[_currentQuestion]);

        _startQuestionScript();
    }

    /// <summary>
    /// Each of the nine tools in _constToolClues has a case here, so every question queues a script
    /// after the running one is ended.
    /// </summary>
    protected void _startQuestionScript() {
        _script.setScriptComplete();

        switch (_tools[_currentQuestion]) {
            case TOY_ITEM.DRILL                 : { queueScript<ScriptFixItFastDrill>();            break; }
            case TOY_ITEM.MEASURING_TAPE        : { queueScript<ScriptFixItFastMeasuringTape>();    break; }
            case TOY_ITEM.HAMMER                : { queueScript<ScriptFixItFastHammer>();           break; }
            case TOY_ITEM.WRENCH_CRESCENT       : { queueScript<ScriptFixItFastWrenchCresent>();    break; }
            case TOY_ITEM.SCREWDRIVER_PHILLIPS  : { queueScript<ScriptFixItFastDrillOrPhillips>();  break; }
            case TOY_ITEM.SCREWDRIVER_FLAT      : { queueScript<ScriptFixItFastScrewdriverFlat>();  break; }
            case TOY_ITEM.PLIERS                : { queueScript<ScriptFixItFastPliersHammer>();     break; }
            case TOY_ITEM.WRENCH_SOCKET         : { queueScript<ScriptFixItFastWrenches>();         break; }
            case TOY_ITEM.LEVEL                 : { queueScript<ScriptFixItFastLevel>();            break; }
        }
    }

    /// <summary>
    /// Clears the hint, adds one to the cloud score and passes the answer to the active problem.
    /// Moving on is left to completeQuestion.
    /// </summary>
    public void handleCorrectAnswer(TOY_ITEM pGuessedTool)
    {
        _removeHint();
        // use cloud to set the int, that'll make sure it gets passed to each that needs it
        SoltaRa.instance.modifyInt(CLOUD.INT_SCORE, 1);

        // fire off analytics
        ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.StepCorrect.ToString(), _flurryParams);

        _tellQuestionToHandleCorrectAnswer(pGuessedTool);

        _hintsGiven = 0;
    }

    private void _tellQuestionToHandleCorrectAnswer(TOY_ITEM pItem) {
        problem.stopVO();
        _hintsGiven = 0;
        
        Debug.Log("[WorldFixItFast](_tellQuestionToHandleCorrectAnswer) - " + _activeClue + " - " + pItem);

        if (_problem != null)
            _problem.handleCorrectAnswer(pItem);
    }

    /// <summary>
    /// Stops hints and records the wrong tool, then swaps the running script for the
    /// incorrect-answer script and stops the clue voice-over.
    /// </summary>
    public void handleIncorrectAnswer(TOY_ITEM pAnswer) {
        _removeHint();
        _incorrectTracker++;
        _hintTimer = 0; // reset hint timer so you don't get it during this
        _hintsGiven = 0;
        _lastSelectedTool = pAnswer;

        ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.StepFail.ToString(), _flurryParams);

        _script.setScriptComplete();

        _hideClue();

        queueScript<ScriptFixItFastIncorrect>();
    }

    /// <summary>
    /// With _tools at 3 entries: if the flag is set at question 1, the game ends. A correct finish
    /// at question 2 stops the timer, counts the round, and queues stickers and then the round end.
    /// If pCorrect is false, a question is appended and the round grows by one.
    /// </summary>
    public void completeQuestion(bool pCorrect = true)
    {
        _hintTimer = 0;
        _hintsGiven = 0;
        _hideClue();
        if (_flagOutOfTime && _currentQuestion != _tools.Count - 1) {
            _gameoverTimeUp();
        } else {
            if (!pCorrect) { // if they failed an alt, just tryagain directly
                addNewQuestion();
            } else {
                if (_currentQuestion == _tools.Count - 1) {
                    SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.STOP_TIMER, "time", ROUND_TIME));  // stop timer, in case it was still running

                    _roundTracker++;

                    // Stickers are queued ahead of the round-end script that _endRound adds.
                    queueScript<ScriptStickers>();
                    _endRound();
                } else {
                    _startQuestion(_currentQuestion + 1);
                }
            }
        }
    }

    /// <summary>
    /// Replaces any shown hint and shows level _hintsGiven. At level 3 the counter resets and
    /// ScriptDefault takes over, and the increment that follows leaves it at 1. The levels run 0,
    /// 1, 2, 3 the first time, and the next cycle starts at level 1.
    /// </summary>
    private void _showHint() {
        _removeHint();
        _hint = this.addElement<FixItFastHint>(new FixItFastHint(this), WORLD_POSITION.BACK);

        _hint.show(_hintsGiven);

        if (_hintsGiven == 3) { // third time's the charm
            _hintsGiven = 0;
            _script.setScriptComplete();
            queueScript<ScriptDefault>();
        }

        _hintsGiven++;
    }

    /// <summary>
    /// Stops the hint and flags it for deletion; calling it with no hint shown does nothing.
    /// </summary>
    private void _removeHint() {
        if (_hint != null) {
            _hint.stop();
            _hint.doDelete = true;
            _hint = null;
        }
    }

    /// <summary>
    /// Expects a hint to be shown. It flags that hint for deletion and re-arms the timer so the
    /// next hint level follows after _HINT_TIME.
    /// </summary>
    public void finishHint() {
        _hint.doDelete = true;
        _hint = null;

        _resetHintTimer();
    }

    /////
    // resetting hint times. Hint times are only relevant when you have an event that you have PRESENTED to the user, at which point there will be a callback
    private void _resetHintTimer() {
        // Passed as the callback to FixItFastProblem.giveClue, so the countdown is armed through
        // the problem's callback.
        _hintTimer = WorldFixItFast._HINT_TIME;
    }
    //
    /////

    /////
    // removing and resetting the clues (i.e. remove ScriptDefault that is the clipboard without a clue)
    public void removeClue() {
        // Hands the clue exit to the active problem, if there is one.
        if (_problem != null) {
            _problem.problemFinishClueLeave();
        }
    }

    public void giveClueAgain() {
        _startQuestion();
    }
    //
    /////

    /////
    // Giving clues and opening the clipboard, depending on the problem
    public TOOL_CLUE giveClue() {
        // Promotes the primed clue into a new problem element and returns it. A NONE clue is only
        // logged, and _getProblemFromEnum's default case then builds a problem for it.
        _hideClue();

        if (_primedClue == TOOL_CLUE.NONE) {
            Debug.LogError("Error! Primed clue should not be NONE.");
        }

        _setActiveClue(_primedClue, _primedClueTool);

        return _activeClue;
    }

    public void giveClueVO() {
        // Passes null to the problem's giveClueVO.
        if (_problem != null) { _problem.giveClueVO(null); }
    }

    private void _hideClue() {
        if (_problem != null) { _problem.stopVO(); }
    }

    /// <summary>
    /// Deletes the old problem before building the new one, then starts its clue with
    /// _resetHintTimer as the callback.
    /// </summary>
    private void _setActiveClue(TOOL_CLUE pClue, TOY_ITEM pTool) {
        if (_problem != null) {
            _problem.doDelete = true;
            _problem = null;
        }

        _activeClueTool = pTool;
        _activeClue = pClue;

        _problem = _getProblemFromEnum(_activeClue);

        if (_problem != null) {
            _problem.giveClue(_resetHintTimer);
        }
    }
    //
    /////

    public void addNewQuestion() {
        _hintsGiven = 0;
        List<TOY_ITEM> viableTools = new List<TOY_ITEM>();
        foreach (TOY_ITEM key in _constToolClues.Keys) {
            viableTools.Add(key);
        }

        viableTools.Remove(_activeClueTool);

        int randomIndex = SoltaRa.instance.random.getRandomInt(0, viableTools.Count-1);

        _tools.Add(viableTools[randomIndex]);
        Debug.Log("Added new question " + viableTools[randomIndex] + " tools length: " + _tools.Count);

        viableTools.Clear();
        viableTools = null;

        _startQuestion(_currentQuestion +1);
    }

    /// <summary>
    /// Counts the entries equal to pToy; for [HAMMER, LEVEL, HAMMER] and HAMMER it returns 2.
    /// </summary>
    private int _frequencyOf(List<TOY_ITEM> pList, TOY_ITEM pToy) {
        int frequency = 0;

        foreach (TOY_ITEM _toy in pList) {
            if (_toy == pToy) { frequency++; }
        }

        return frequency;
    }

    public MultiTool moveToolToToolTray() {
        // Sends the multitool back to the start position used when it was created.
        _tool.pos.to(_TOOL_START_X, _TOOL_START_Y, -1.0f);

        return _tool;
    }

    // yeah, so this is a giant switch statement. There's probably a better way to do this, but this gets the job done
    private FixItFastProblem _getProblemFromEnum(TOOL_CLUE pEnum) {
        // Each clue builds its own problem element in the back layer; any unmatched value,
        // including NONE, gets the same element as CRESENT_WRENCH_1.
        switch (pEnum) {
            case TOOL_CLUE.DRILL_1                          : { return this.addElement<FifProblemBoatDrill>         (new FifProblemBoatDrill(this),         WORLD_POSITION.BACK); }
            case TOOL_CLUE.DRILL_2                          : { return this.addElement<FifProblemBirdhouseDrill>    (new FifProblemBirdhouseDrill(this),    WORLD_POSITION.BACK); }
            case TOOL_CLUE.DRILL_3                          : { return this.addElement<FifProblemRobotDrill>        (new FifProblemRobotDrill(this),        WORLD_POSITION.BACK); }
            case TOOL_CLUE.FLAT_HEAD_1                      : { return this.addElement<FifProblemToolboxScrewdriver>(new FifProblemToolboxScrewdriver(this), WORLD_POSITION.BACK); }
            case TOOL_CLUE.FLAT_HEAD_2                      : { return this.addElement<FifProblemTrainFlat>         (new FifProblemTrainFlat(this),         WORLD_POSITION.BACK); }
            case TOOL_CLUE.FLAT_HEAD_3                      : { return this.addElement<FifProblemHorseFlat>         (new FifProblemHorseFlat(this),         WORLD_POSITION.BACK); }
            case TOOL_CLUE.DRILL_OR_PHILLIPS_HEAD_1         : { return this.addElement<FifProblemTruckDrillPhillips>(new FifProblemTruckDrillPhillips(this), WORLD_POSITION.BACK); }
            case TOOL_CLUE.DRILL_OR_PHILLIPS_HEAD_2         : { return this.addElement<FifProblemBulldozerDrillPhillips>(new FifProblemBulldozerDrillPhillips(this), WORLD_POSITION.BACK); }
            case TOOL_CLUE.DRILL_OR_PHILLIPS_HEAD_3         : { return this.addElement<FifProblemRacecarDrillPhillips>(new FifProblemRacecarDrillPhillips(this), WORLD_POSITION.BACK); }
            case TOOL_CLUE.MEASURING_TAPE_1                 : { return this.addElement<FifProblemRobotTape>         (new FifProblemRobotTape(this),         WORLD_POSITION.BACK); }
            case TOOL_CLUE.MEASURING_TAPE_2                 : { return this.addElement<FifProblemBirdhouseTape>     (new FifProblemBirdhouseTape(this),     WORLD_POSITION.BACK); }
            case TOOL_CLUE.MEASURING_TAPE_3                 : { return this.addElement<FifProblemStoolTape>         (new FifProblemStoolTape(this),         WORLD_POSITION.BACK); }
            case TOOL_CLUE.MEASURING_TAPE_4                 : { return this.addElement<FifProblemTrainTape>         (new FifProblemTrainTape(this),         WORLD_POSITION.BACK); }
            case TOOL_CLUE.HAMMER_1                         : { return this.addElement<FifProblemBirdhouseHammer>   (new FifProblemBirdhouseHammer(this),   WORLD_POSITION.BACK); }
            case TOOL_CLUE.HAMMER_2                         : { return this.addElement<FifProblemStoolHammer>       (new FifProblemStoolHammer(this),       WORLD_POSITION.BACK); }
            case TOOL_CLUE.HAMMER_3                         : { return this.addElement<FifProblemTrainHammer>       (new FifProblemTrainHammer(this),       WORLD_POSITION.BACK); }
            case TOOL_CLUE.HAMMER_4                         : { return this.addElement<FifProblemPlaneHammer>       (new FifProblemPlaneHammer(this),       WORLD_POSITION.BACK); }
            case TOOL_CLUE.WRENCH_1                         : { return this.addElement<FifProblemUnicycleWrench>    (new FifProblemUnicycleWrench(this),    WORLD_POSITION.BACK); }
            case TOOL_CLUE.WRENCH_2                         : { return this.addElement<FifProblemWheelbarrowWrench> (new FifProblemWheelbarrowWrench(this), WORLD_POSITION.BACK); }
            case TOOL_CLUE.WRENCH_3                         : { return this.addElement<FifProblemSkateboardWrench>  (new FifProblemSkateboardWrench(this),  WORLD_POSITION.BACK); }
            case TOOL_CLUE.WRENCH_4                         : { return this.addElement<FifProblemSewingWrench>      (new FifProblemSewingWrench(this),      WORLD_POSITION.BACK); }
            case TOOL_CLUE.CRESENT_WRENCH_1                 : { return this.addElement<FifProblemRabbitWrench>      (new FifProblemRabbitWrench(this),      WORLD_POSITION.BACK); }
            case TOOL_CLUE.CRESENT_WRENCH_2                 : { return this.addElement<FifProblemTractorCresent>    (new FifProblemTractorCresent(this),    WORLD_POSITION.BACK); }
            case TOOL_CLUE.PLIERS_1                         : { return this.addElement<FifProblemBirdhousePliers>   (new FifProblemBirdhousePliers(this),   WORLD_POSITION.BACK); }
            case TOOL_CLUE.PLIERS_2                         : { return this.addElement<FifProblemWheelPliersHammer> (new FifProblemWheelPliersHammer(this), WORLD_POSITION.BACK); }
            case TOOL_CLUE.PLIERS_3                         : { return this.addElement<FifProblemRocketPliersHammer>(new FifProblemRocketPliersHammer(this), WORLD_POSITION.BACK); }
            case TOOL_CLUE.LEVEL_1                          : { return this.addElement<FifProblemAxleLevel>         (new FifProblemAxleLevel(this),         WORLD_POSITION.BACK); }
            case TOOL_CLUE.LEVEL_2                          : { return this.addElement<FifProblemPictureFrameLevel> (new FifProblemPictureFrameLevel(this), WORLD_POSITION.BACK); }
            default                                         : { return this.addElement<FifProblemRabbitWrench>      (new FifProblemRabbitWrench(this),      WORLD_POSITION.BACK); }
        }
    }

    /// <summary>
    /// Stops hints, the running script and all sound. _roundTracker counts only finished rounds, so
    /// it reads 2 during the third round, which therefore gets the last-round time-up script.
    /// </summary>
    private void _gameoverTimeUp() {
        _hintTimer = 0.0f;
        _hintsGiven = 0;
        _script.setScriptComplete();

        SoltaRa.instance.sound.stopAllClips();

        if (_roundTracker < _ROUNDS_IN_MODE -1) {
            queueScript<ScriptFixItFastTimeUp>();
        } else {
            queueScript<ScriptFixItFastTimeUpLastRound>();
        }
    }


    /////
    private void _setStateWorldFixItFast(STATE_WORLD_FIXIT pState) {
        // Records the state; no case in the switch acts on it.
        _stateWorldFixIt = pState;
        switch (_stateWorldFixIt) {
            case STATE_WORLD_FIXIT.QUESTION     : { break; }
            case STATE_WORLD_FIXIT.REWARD       : { break; }
        }
    }
    //
    /////
}
