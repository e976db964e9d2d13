/*
 * Holds the ball game model's settings, tuning delays, field anchors, per-game bookkeeping and
 * event hooks, and exposes one shared instance through ManagerSingleton<BallGameModel> while
 * taking part in state sync through IStateSyncedObject. Designer-set assets and numbers arrive
 * through [SerializeField] fields, and most are read back through get-only properties, so outside
 * code can read them but not swap them. Game progress, such as batter indices, pitcher ids and
 * play flags, lives in private fields. Outcomes are broadcast through events that each start with
 * an empty delegate, so they can be raised without a null check. Fields tagged DebugMenuInspect
 * are cheat switches shown in a debug menu.
 */
using UnityEngine;
using GameFramework;
using GameFramework.debug;
using Game.Input;
using System;
using System.Collections.Generic;
using Game.Petitions.BallGame;
using System.ComponentModel;

namespace Game {
	public partial class BallGameModel : ManagerSingleton<BallGameModel>, IStateSyncedObject {
        /// <summary>
        /// Run lead used by the mercy rule, held as an unsigned count. Being a public const, its
        /// value is copied into every assembly that reads it, so a change needs those assemblies
        /// rebuilt.
        /// </summary>
        public const uint				kMercyRuleNumberOfRunsAhead = 10;
        /// <summary>
        /// Outs that make up one half inning. It is a public const, so the same rebuild rule
        /// applies as for the mercy constant.
        /// </summary>
        public const int				kOutPerInningSide = 3;
        const float						kBladesAnimDelay = 2.0f;
        /// <summary>
        /// The two camera views get different shadow ranges: the fielding value of 130 is roughly
        /// four times the batting value of 32.
        /// </summary>
        const float						kBattingViewShadowDistance = 32.0f;
        const float						kFielingViewShadowDistance = 130.0f;
        /// <summary>
        /// Despite its underscore name this is a compile-time constant of one second, not a timer
        /// that counts down.
        /// </summary>
        const float						_playEndTimer = 1.0f;
        /// <summary>
        /// Both times begin at -1, so an unset time can be told apart from any clock reading of
        /// zero or later.
        /// </summary>
        float							_gameStartTime = -1.0f;
        float							_gameEndTime = -1.0f;
        /// <summary>
        /// Starts empty and is created with the object, so adding to it never needs a null check.
        /// </summary>
        List< MonoBehaviour >			objectsToDestroy = new List< MonoBehaviour> ();
        [SerializeField]
        private BoxCollider _strikeZoneCollider;
        [SerializeField]
        private SharedNoDoubterCameraConstants _noDoubterCameraConstants;
        [SerializeField]
        private DifficultyConstants _difficultyConstants;
        [SerializeField]
        private eAiDifficulty _aiDifficulty = eAiDifficulty.Medium;
        /// <summary>
        /// Not serialized, so the inspector cannot set it; it stays false unless code in the class
        /// changes it, and it is exposed read-only.
        /// </summary>
        private bool _isForceWinEnabled = false;
        [SerializeField]
        private FieldDimensionConstants _fieldDimensionConstants;
        [SerializeField]
        private BatConstants _batConstants;
        [SerializeField]
        private BallPhysicsContext _ballPhysicsContext;
        /// <summary>
        /// A separate physics context from the batted-ball one, so thrown balls can be tuned
        /// without touching hit flight.
        /// </summary>
        [SerializeField]
        private BallPhysicsContext _thrownBallPhysicsContext;
        [SerializeField]
        private CatchErrorConstants _catchErrorConstants;
        [SerializeField]
        private BaseRoundingContext _baseRoundingContext;
        [SerializeField]
        private RunDownContext _runDownContext;
        [SerializeField]
        private DefensivePlaybookContext _defensivePlaybook;
        [SerializeField]
        private WedgeEditorContext _wedgeEditor;
        [SerializeField]
        private DefensiveShiftingContext _defensiveShifting;
        [SerializeField]
        private DifficultyContext _difficultyContext;
        [SerializeField]
        private RunningConstants _runningConstants;
        [SerializeField]
        private FielderConstants _fielderConstants;
        [SerializeField]
        private InfieldFlyRuleConstants _infieldFlyRuleConstants;
        [SerializeField]
        private AnimationConstants _animationConstants;
        [SerializeField]
        private AttributeEditorContext _attributeContext;
        [SerializeField]
        private BattingInputContext _battingInputContext;
        [SerializeField]
        private UmpireConstants _umpireconstants;
        [SerializeField]
        private RankModeConstants _rankModeConstants;
        [SerializeField]
        private SwingContext _swingContext;
        private bool _isNoDoubter;

        public SharedNoDoubterCameraConstants NoDoubterCameraConstants { get { return _noDoubterCameraConstants; } }
        public BoxCollider StrikeZoneCollider { get { return _strikeZoneCollider; } }
        /// <summary>
        /// Width is read from the collider's local z size and depth from its local x size.
        /// Reorienting the collider's axes would swap what these two report.
        /// </summary>
        public float StrikeZoneColliderWidth { get { return _strikeZoneCollider.size.z; } }
        public float StrikeZoneColliderDepth { get { return _strikeZoneCollider.size.x; } }
        public eAiDifficulty AIDifficulty { get { return _aiDifficulty; } }
        public DifficultyConstants DifficultyConstants { get { return _difficultyConstants; } }
        public bool IsForceWinEnabled { get { return _isForceWinEnabled; } }
        public FieldDimensionConstants FieldDimensionConstants { get { return _fieldDimensionConstants; } }
        public BatConstants BatConstants { get { return _batConstants; } }
        public BallPhysicsContext BallPhysicsContext { get { return _ballPhysicsContext; } }
        public BallPhysicsContext ThrownBallPhysicsContext { get { return _thrownBallPhysicsContext; } }
        public CatchErrorConstants CatchErrorConstants { get { return _catchErrorConstants; } }
        public BaseRoundingContext BaseRoundingContext { get { return _baseRoundingContext; } }
        public RunDownContext RunDownContext { get { return _runDownContext; } }
        public DefensivePlaybookContext DefensivePlaybookContext { get { return _defensivePlaybook; } }
        public WedgeEditorContext WedgeEditorContext { get {return _wedgeEditor;}}
        public DefensiveShiftingContext DefensiveShifting { get { return _defensiveShifting; } }
        public DifficultyContext DifficultyContext { get { return _difficultyContext; } }
        public RunningConstants RunningConstants { get { return _runningConstants; } }
        public FielderConstants FielderConstants { get { return _fielderConstants; } }
        public InfieldFlyRuleConstants InfieldFlyRuleConstants { get { return _infieldFlyRuleConstants; } }
        public AnimationConstants AnimationConstants { get { return _animationConstants; } }
        public AttributeEditorContext AttributeContext { get { return _attributeContext; } }
        /// <summary>
        /// The property name is plural but it returns the single batting input context.
        /// </summary>
        public BattingInputContext BattingInputContexts { get { return _battingInputContext; } }
        public RankModeConstants RankConstants { get { return _rankModeConstants; } }
        public SwingContext SwingContext { get { return _swingContext; } }
        /// <summary>
        /// System.ComponentModel's DefaultValue is metadata only and does not assign anything. The
        /// auto-property really starts at default(eBallGameState), the enum's zero member, until
        /// something sets it.
        /// </summary>
        [DefaultValue( eBallGameState.Uninitialized )]
        public eBallGameState State { get; set; }


        /// <summary>
        /// Idle spans before a pitch and after a play, one second each by default, readable from
        /// outside but set only in the inspector.
        /// </summary>
        public float PrePitchIdleTime { get { return _prePitchIdleTime; } }
        [SerializeField]
		private float _prePitchIdleTime = 1f;
		public float PostPlayIdleTime { get { return _postPlayIdleTime; } }
		[SerializeField]
		private float _postPlayIdleTime = 1f;
		/// <summary>
		/// Reset delays in seconds. Serialized values saved on a scene object override these
		/// initializers, so changing the number here does not change objects that already exist.
		/// </summary>
		[SerializeField]
		private float _noRunnersOnResetDelay = 2f;
		[SerializeField]
		private float _runnersOnResetDelay = 2f;
		[SerializeField]
		private float _battingModeResetDelay = 0.5f;
		[SerializeField]
		private float _battingModeResetDelayNoDoubter = 1.8f;
		[SerializeField]
		private float _playHomeRunSequenceDelay = 1.5f;
		/// <summary>
		/// This delay has no initializer, so it is 0 unless set in the inspector, unlike its
		/// neighbours.
		/// </summary>
		[SerializeField]
		private float _battingModeResetDelayHomeRun;
		[SerializeField]
        private float _battingModeResetDelayWalk = 2f;
        [SerializeField]
        private float _battingModeResetDelayOut = 2f;
        
        [SerializeField]
        private Base _basePrefab;
        /// <summary>
        /// Both collider objects have public setters, so outside code assigns them and they are
        /// null until it does.
        /// </summary>
        public GameObject FirstBaseColliderGameObject { get; set; }
        public GameObject ThirdBaseColliderGameObject { get; set; }
        [SerializeField]
        private Transform[] _defenseDefaultPositions;
        [SerializeField]		
		private Transform[] _defensePositionsWithRunnerOn;
		[SerializeField]
		private Transform[] _defaultUmpireTransforms;
		[SerializeField]
		private Transform[] _fielderBasePositions;
		[SerializeField]
		private Transform[] _runnerBasePositions;
		[SerializeField]
		private Transform _leftHandedBatterPosition;
		[SerializeField]
		private Transform _rightHandedBatterPosition;
        [SerializeField]
	    private Transform _cutoffAnchor;
        [SerializeField]
		private float[] _coverDistanceFromBase = new float[] { 3.0f, 6.0f  };
		/// <summary>
		/// Distance for the cutoff throw, 45 units by default.
		/// </summary>
		[SerializeField]
		private float _cutoffDistance = 45f;
        /// <summary>
        /// Writing default(...) as an initializer is the same as leaving the field uninitialized;
        /// the inspector supplies the real value.
        /// </summary>
        [SerializeField]
		private ThrowLocation _pitchOutLocation = default( ThrowLocation );
		[SerializeField]
		private ThrowLocation _cutoffLocation = default( ThrowLocation );
		[SerializeField]
		private PositionStatsList _positionStatsList = default( PositionStatsList );
        [SerializeField]
        private ExtremeFoulDetector _extremeFoulDetector = default( ExtremeFoulDetector );
		[SerializeField]
		private ExtremeFoulDelays _extremeFoulDelays = default( ExtremeFoulDelays );
		/// <summary>
		/// Starts with an empty delegate so raising it needs no null check, even before anyone
		/// subscribes.
		/// </summary>
		public event Action<Fielder> OnFocusedFielderChanged = delegate {};


		private FenceSimpleCollisionDetection _fenceCollisionSystem;
        /// <summary>
        /// A plain read-write wrapper with no checks; it returns whatever was last assigned, null
        /// at first.
        /// </summary>
        public FenceSimpleCollisionDetection fenceCollisionSystem {
		    get { return _fenceCollisionSystem; }
		    set { _fenceCollisionSystem = value; }
		}

        public event Action OnHalfInningOver = delegate {};
        public event Action OnHalfInningChanged = delegate {};
		public event Action<TeamSide, eForfeitType> OnGameOver = delegate {};
		public event Action OnGameForfeit = delegate {};
		public event Action OnAnimationReset = delegate {};    
        public event Action<bool, bool> OnPlayReset = delegate {};
		public event Action OnIntroStarted = delegate {};
		public event Action OnOutroStarted = delegate {};
		public event Action OnOutroDone = delegate {};
		public event Action OnPlayStarted = delegate {};
		public event Action OnInfieldFly = delegate {};	
		public event Action<Fielder, eThrowLocation> OnFielderTagBase = delegate {};
		public event Action<Fielder> OnFielderIsCutoff = delegate {};
		public event Action<eBaseType, Runner> OnRunnerStealingBase = delegate {};
		public event Action OnRestoreInProgressGame = delegate {};
		public event Action OnSyncScoreboard = delegate {};
		/// <summary>
		/// Handlers receive the game snapshot, a callback Action and a flag, in that order.
		/// </summary>
		public event Action<GameInProgress, Action, bool> OnAutosaveTriggered = delegate{};
		public event Action OnGameFinished = delegate {};
		public event Action OnLeaveGame = delegate {};
		public event Action OnBetweenHalfInningStarted = delegate {};

        private eForfeitType _forfeitType = eForfeitType.NotForfeit;
		private bool _usingScreenWipeForIntro = false;
		/// <summary>
		/// Null until assigned, so any caller must check it before invoking.
		/// </summary>
		private Action _onEndPlay = null;
		private TeamSide _forfeitTeam;
		private IExecute _executor = null;

		/// <summary>
		/// Win, loss and save pitcher ids all start at 0.
		/// </summary>
		private int _winPitcherId = 0;
		private int _losePitcherId = 0;
		private int _savePitcherId = 0;
		
		/// <summary>
		/// Two flags, all false when the model is built.
		/// </summary>
		private bool[] _pitcherHasFacedOneBatter = new bool[ 2 ];
		
		/// <summary>
		/// Each team keeps its own batting order position, and both start at the first slot, index
		/// 0.
		/// </summary>
		private int _homeTeamCurrentBatterIndex = 0;
		private int _awayTeamCurrentBatterIndex = 0;

		private eDeadBallType _deadBallType = eDeadBallType.None;

		private eThrowLocation _throwTargetLocation = default( eThrowLocation );

		private int _currentHomeRunTotal = 0;

		private int _currentPlayOutCount = 0;

		/// <summary>
		/// Raised with the runner, the kind of out and an int count.
		/// </summary>
		public event Action<Runner, eOutType, int> OnOut = delegate {};
        public event BallGameModel.CatchFailed OnCatchFailed = delegate {};
		public event Action<Runner, eBaseType> OnRunnerTouchedBase = delegate {};
		public event Action<int> OnConsoleAchievementReached = delegate {};
   		public event Action<Runner, eBaseType> OnSafeCall = delegate {};
		public event Action<int> OnRunScored = delegate {};
		public event Action<eBaseType, Runner> OnStealAttempt = delegate {};
		public event Action<eBaseType, eBaseType, Runner> OnRunDownStarted = delegate {};
		public event Action<Runner> OnRunDownEnded = delegate {};
		public event Action<eBaseType, eBaseType> OnRunDownThrowPointReached = delegate {};
		public event Action OnPitchMotionStarted = delegate {};
		public event Action< eThrowLocation > OnPickOffIntent = delegate {};
		public event Action< eThrowLocation > OnPickOffPerformed = delegate {};
		public event Action< eDeadBallType > OnBallDead = delegate {};
		public event Action OnFoulTip = delegate {};
		public event Action<eHitType, eDefensePosition> OnBallHit = delegate {};
		public event Action<eThrowLocation, Vector3> OnOverthrow = delegate {};
		public event Action OnBallFellInPlay = delegate {};
		public event BallGameModel.BallThrownAttempt OnBallThrownAttempt = delegate {};
		public event Action<Fielder> OnBallCaught = delegate {};
		public event Action<Fielder> OnBallCatchEnded = delegate {};
		public event Action<Runner, bool, bool, bool> OnRunToNextBase = delegate {};
		public event Action<Runner, eThrowLocation, bool> OnReturnToPreviousBase = delegate {};
        public event Action<eDefensePosition, eBaseType> OnDefendBase = delegate {};
		public event Action<RBIAgent> OnForceAIControll = delegate {};
		public event Action<RBIAgent> OnReleaseAIControll = delegate {};
        public event Action<bool> OnSetAssistedFielding = delegate {};
        public event Action<bool> OnSetAutomaticFielding = delegate {};
		public event Action OnPitchStarted = delegate {};
		public event Action OnPitchCaught = delegate {};
		public event Action<PlayResult> OnPitchResult = delegate {};
		public event Action<PitchData> OnPitch = delegate {};
		public event BallGameModel.OffenseEvent OnOffenseEvent = delegate {};
        public event BallGameModel.OnHomeRunSequence OnPlayHomeRunSequence = delegate {};

		/// <summary>
		/// These are private delegate fields rather than events, and each starts as a no-op lambda,
		/// so the class can call them directly without a null check.
		/// </summary>
		private StrikeCountDelegate _strikeCountDelegate = ( strikeType, isContactPitch, pitchData ) => {};
        private OnBallPitched       _onBallPitched = () => {};
        private OnBallThrown        _onBallThrown = ( throwLocation, throwType ) => {};

		public event Action<bool, float> OnFieldingModeEnabled = delegate {};

		public event Action<bool> OnPitcherSubstitution = delegate {};
		public event Action<eDefensePosition> OnFielderSubstitution = delegate {};
		public event Action<eBaseType, int, int> OnRunnerSubstitution = delegate {};
		public event Action OnBatterSubstitution = delegate {};

		public event Action OnSetupCompleted = delegate {};
		public event Action OnUnsetupCompleted = delegate {};

        /// <summary>
        /// These are public Action fields, not events, so outside code may assign with = and
        /// replace every handler, or invoke them directly.
        /// </summary>
        public Action OnNeedToForcePitcherSelect = delegate {};
        public Action OnForceAIPitcherSelect = delegate {};
        public Action<PlayerData> OnAiPitcherSelect = delegate {};
        public Action<PlayerData> OnAiBatterSelect = delegate {};
        public Action OnAiBatterReadyToListen = delegate {};

		private AIPitcherSubstitutionController _aiPitcherSubstitutionController;
		
		private AIBatterSubstitionController _aiBatterSubstitutionController;

		/// <summary>
		/// No scorer exists until one is assigned; the field starts null.
		/// </summary>
		private OfficialScorer _officialScorer = null;
		[SerializeField]
		private AIPitcherConstants _aiPitcherConstants = null;
		[SerializeField]
		private AIBatterConstants _aiBatterConstants = null;
		
		/// <summary>
		/// Snapshot of a saved game together with the flags that follow its restore and client
		/// sync, all off at start.
		/// </summary>
		private GameInProgress _gameInProgress = null;
		private bool _gameInProgressForceEndPlay = false;
		private bool _waitForClientSync = false;
		private bool _syncPacketRPCSent = false;
		private bool _isContinuingGameInProgress = false;


		/// <summary>
		/// Both uniforms are created up front, so reading them never hits null.
		/// </summary>
		private UniformInfo _homeUniform = new UniformInfo();
		private UniformInfo _awayUniform = new UniformInfo();
		private GameObject pitchersMound;

		private Task _homeRunSequenceTasks;
		private bool _timerIsStarted = false;
		
		/// <summary>
		/// No hit type is recorded until a hit sets one.
		/// </summary>
		private eHitType __hitType = eHitType.None;

        private ISimulationObject cachedSimObject;
		private int cachedRunnerCount = 0;
        private bool _forcedPitcherSub = false;
        private bool alreadyFilled = false;
        private bool _showInfoTip = false;

        /// <summary>
        /// Only the last declarator has an initializer, but bool fields default to false, so all
        /// three start false.
        /// </summary>
        private bool __stealAttemptOngoing, _isHomeRunSequencePlaying, __duringPickOffPlay = false;
        private bool __wasBallPitched = false;

		/// <summary>
		/// Created empty with the object so items can be added at once.
		/// </summary>
		private List< ISimulationObject > _simulationObjects = new List< ISimulationObject >();
		private bool _didRunnerAdvance = false;
		private bool _wasFieldersChoice = false;
		
		public bool ScoreboardTransitionOutComplete = false;
		private bool __isPauseButtonPressAllowed = false;

		/// <summary>
		/// Both team sides are present from the start at the origin, so reading either key never
		/// throws KeyNotFoundException before real dugout positions are written.
		/// </summary>
		public Dictionary< TeamSide, Vector3 > Dugouts = new Dictionary< TeamSide, Vector3 >() { { TeamSide.Home, Vector3.zero }, { TeamSide.Away, Vector3.zero } };
		
		/// <summary>
		/// A public field, so any code can set or clear it with no notification.
		/// </summary>
		public bool HasBallTouchedGround = false;
	    /// <summary>
	    /// Private switches with no serialization or debug attribute, all false, so neither the
	    /// inspector nor the debug menu can change them.
	    /// </summary>
	    private bool _alwaysPitchStraight = false;
	    private bool _batterDontMove = false;
	    private bool _batterAlwaysHitTheBall = false;
	    private bool AlwaysThrowStrikes = false;

		// DEBUG CHEATS 
		[DebugMenuInspect("Current Inning", "No Category")]
		private uint _currentInningCheat;
		[DebugMenuInspect("No AI fielder reaction cheat", "No Category")]
		private bool _noAIFielderReactionCheat = false;
		/// <summary>
		/// Carries both attributes, so it can be set in the inspector and also inspected in the
		/// debug menu.
		/// </summary>
		[DebugMenuInspect("Show pitcher sub debug info", "No Category")]
        [SerializeField]
        private bool _showPitcherSubDebugInfo = false;
		[SerializeField]
        [DebugMenuInspect("Show stat change debug info", "No Category")]
        private bool _showStatsChangesDebug;
		/// <summary>
		/// Off by default; the inspector can turn it on per scene object.
		/// </summary>
		[DebugMenuInspect("Infinite fielding cheat", "No Category")]
		[SerializeField]
		private bool _infiniteFieldingCheat = false;
        [SerializeField]
		[DebugMenuInspect( "No end half inning", "No Category" )]
		private bool _noEndHalfInnind = false;
		[SerializeField]
		[DebugMenuInspect( "Batter no swing", "No Category" )]
		private bool _batterNoSwing = false;
		[SerializeField]
		[DebugMenuInspect( "AI Always steal cheat", "No Category" )]
		private bool _alwaysStealCheat = false;
		[DebugMenuInspect("Always error cheat", "No Category")]
		[SerializeField]
		private bool _alwaysErrorCheat = false;

		/// <summary>
		/// The body is empty; every field initializer above runs before it, so construction does
		/// nothing beyond those.
		/// </summary>
		public BallGameModel() {
		}

    }
}
