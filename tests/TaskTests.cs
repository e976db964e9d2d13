/*
 * Drives behaviour tree tasks of the baseball game frame by frame: the pitcher's CanPitch
 * condition, the catcher's pitch catch, the shuffle-step target change, the fielder navmesh
 * movement, and the abstract task bases that fetch their component. The constructor builds the
 * setup every test shares: animation data for one controller with a get-up state, an AIManager
 * holding it, a ball, and a BallGameModel whose catch events are appended to _events in the order
 * they fire. Fielders are built inactive, given a tree, an optional variable and tasks, then
 * activated so tasks see their variables when they wake. Task outcomes are read back through the
 * tree's GetStatus after RunFrame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

namespace Game.Tests
{
    public class TaskTests : SceneTest
    {
        // The tasks a tree asset would name for the abstract bases.
        class Move : AbstractFielderNavMeshAgentMovement { }
        /// <summary>
        /// Each test subclass exposes the protected field its base fills, so a test can check what
        /// the base fetched on awake.
        /// </summary>
        class RunnerTask : AbstractRunnerAction { public Runner Runner { get { return _runner; } } }
        class CharacterTask : AbstractCharacterAction { public Character Character { get { return _character; } } }
        class FielderCheck : AbstractFielderConditional { public Fielder Fielder { get { return _fielder; } } }

        readonly RuntimeAnimatorController _controller = new RuntimeAnimatorController { name = "Catcher" };
        readonly List<AnimationData> _animations = new List<AnimationData>();
        readonly List<string> _events = new List<string>();
        readonly Baseball _ball;
        readonly BallGameModel _model;

        public TaskTests()
        {
            // The data is keyed by the controller's ToString, so it matches the controller every
            // fielder gets; the warning test renames this entry to break that match.
            AnimationData data = new AnimationData { ControllerName = _controller.ToString() };
            // This 0.7 exit time is what a catch reports as the fielder's animation end time.
            data.States.Add(new AnimationData.Data { StateName = "Catcher_GetUp_NoBall", ExitTime = 0.7f });
            _animations.Add(data);
            new GameObject("ai").AddComponent<AIManager>().SetSerialized("_animationData", _animations);
            _ball = new GameObject("ball").AddComponent<Baseball>();
            // The 2.5 shuffle-step speed here is the speed the shuffle test expects the tree to
            // take.
            _model = new GameObject("game").AddComponent<BallGameModel>().SetSerialized("_baseball", _ball)
                .SetSerialized("_attributeContext", new AttributeEditorContext().SetSerialized("_shuffleStepMoveSpeed", 2.5f));
            // Events are recorded as text so a test can compare both which fired and their order.
            _model.OnPitchCaught += () => _events.Add("pitch caught");
            _model.OnBallCaught += fielder => _events.Add("ball caught by " + fielder.name);
            _model.OnBallCatchEnded += fielder => _events.Add("catch ended by " + fielder.name);
        }

        // Built inactive with its tree's variable and tasks, then activated like a scene load.
        Fielder NewFielder<T>(string name, string variable, SharedVariable value, params Task[] tasks) where T : Behavior
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            go.AddComponent<Animator>().runtimeAnimatorController = _controller;
            go.AddComponent<NavMeshAgent>();
            T tree = go.AddComponent<T>();
            Fielder fielder = go.AddComponent<Fielder>();
            // A null variable name skips SetVariable, for trees that need none.
            if (variable != null)
            {
                tree.SetVariable(variable, value);
            }
            Array.ForEach(tasks, tree.AddTask);
            go.SetActive(true);
            return fielder;
        }

        // At the origin, facing +z, a pitch on its way.
        Fielder Catcher(CatcherCatchPitchAction task)
        {
            // Set before the catcher is built so the pitch already counts as thrown; the pick-off
            // test clears it afterwards.
            _model.WasBallPitched = true;
            return NewFielder<FielderBT>("catcher", null, null, task);
        }

        void Pitch(float z, float x = 0f)
        {
            // Height 1 at the given z and x, then one 0.1 s frame, so each call is one tick with
            // the ball at that spot; negative z is behind the catcher.
            _ball.transform.position = new Vector3(x, 1f, z);
            Engine.RunFrame(0.1f);
        }

        Fielder Shuffler(Vector3 aim, FielderBT.eMovementType type)
        {
            Fielder fielder = NewFielder<FielderBT>("fielder", "AimForShuffleStepDestination", new SharedVector3 { Value = aim }, new ChangeShuffleStepMoveTarget());
            fielder.FielderBT.MovementType = type;
            return fielder;
        }

        [Fact]
        public void CanPitchSucceedsOnceTheBladesAreClosedAndStartPitchIsSet()
        {
            CanPitch canPitch = new CanPitch();
            CanPitch notStarted = new CanPitch();
            Fielder pitcher = NewFielder<PitcherBT>("pitcher", "StartPitch", new SharedBool { Value = true }, canPitch);
            Fielder other = NewFielder<PitcherBT>("other", "StartPitch", new SharedBool(), notStarted);
            BladeScreenWipe blades = ManagerSingleton<BladeScreenWipe>.Instance;
            Engine.RunFrame(0.1f);
            // StartPitch is true here, but the task still fails while the blades are not closed.
            Assert.Equal(TaskStatus.Failure, pitcher.PitcherBT.GetStatus(canPitch));

            // Two frames after a zero-delay request, the wipe reports CLOSING and the task keeps
            // failing.
            blades.WipeScreenToStateWithDelay(0f, BladeScreenWipe.eWipeState.Closed, null);
            Engine.RunFrame(0.1f);
            Engine.RunFrame(0.1f);
            Assert.Equal(BladeScreenWipe.eBladeScreenWipeActions.CLOSING, blades.CurrentState);
            Assert.Equal(TaskStatus.Failure, pitcher.PitcherBT.GetStatus(canPitch));

            // After six more frames the wipe reports CLOSED and the pitcher succeeds, while the
            // tree whose StartPitch keeps the bool default of false still fails.
            for (int i = 0; i < 6; i++)
            {
                Engine.RunFrame(0.1f);
            }
            Assert.Equal(BladeScreenWipe.eBladeScreenWipeActions.CLOSED, blades.CurrentState);
            Assert.Equal(TaskStatus.Success, pitcher.PitcherBT.GetStatus(canPitch));
            Assert.Equal(TaskStatus.Failure, other.PitcherBT.GetStatus(notStarted));
        }

        [Fact]
        public void TheCatcherCatchesAPitchBehindHimThenHoldsTheBallUntilASteal()
        {
            CatcherCatchPitchAction task = new CatcherCatchPitchAction();
            Fielder catcher = Catcher(task);

            // Five units in front raises nothing; at -0.1, just behind, all three events fire in
            // one frame in this order, and the end time is the get-up state's 0.7.
            Pitch(5f);
            Assert.Empty(_events);
            Pitch(-0.1f);
            Assert.Equal(new[] { "pitch caught", "ball caught by catcher", "catch ended by catcher" }, _events);
            Assert.True(catcher.HasBall);
            Assert.Equal(0.7f, catcher.LastBehaviorTreeAnimationEndTime);

            // During a steal attempt, the next frame sets the has-ball animator bool and the task
            // returns Success.
            _model.StealAttemptOngoing = true;
            Pitch(-1f);
            Assert.True(catcher.Mecanim.Animator.GetBool(DefAnimHelper.bHasBallHash));
            Assert.Equal(TaskStatus.Success, catcher.FielderBT.GetStatus(task));
        }

        [Fact]
        public void AHitByPitchIsNotCaughtAndAPitchWithinHandDistanceIs()
        {
            Fielder catcher = Catcher(new CatcherCatchPitchAction());
            _model.DeadBallType = eDeadBallType.HitByPitch;
            // A hit by pitch is never caught, even behind the catcher.
            Pitch(-0.5f);
            Assert.Empty(_events);

            _model.DeadBallType = eDeadBallType.None;
            // A ball 0.3 ahead is not caught but 0.15 ahead is, so the reach boundary lies between
            // those two.
            Pitch(0.3f);
            Assert.Empty(_events);
            Pitch(0.15f);
            Assert.Equal(3, _events.Count);
            Assert.True(catcher.HasBall);
        }

        [Fact]
        public void NoCatchBeforeThePitchAndTheTaskEndsOnAPickOffOrAHit()
        {
            CatcherCatchPitchAction pickOff = new CatcherCatchPitchAction();
            Fielder first = Catcher(pickOff);
            // Cleared after setup, so a ball behind the catcher is not caught and the task fails;
            // setting PickOff makes the next frame succeed.
            _model.WasBallPitched = false;
            Pitch(-1f);
            Assert.Equal(TaskStatus.Failure, first.FielderBT.GetStatus(pickOff));
            _model.PickOff = true;
            Pitch(-1f);
            Assert.Equal(TaskStatus.Success, first.FielderBT.GetStatus(pickOff));

            _model.PickOff = false;
            CatcherCatchPitchAction hit = new CatcherCatchPitchAction();
            Fielder second = Catcher(hit);
            // A LineDrive hit ends the second catcher's task at once; no events from either
            // catcher and no ball.
            _model.SetSerialized("__hitType", eHitType.LineDrive);
            Pitch(-1f);
            Assert.Equal(TaskStatus.Success, second.FielderBT.GetStatus(hit));
            Assert.Empty(_events);
            Assert.False(second.HasBall);
        }

        [Fact]
        public void TheCatchSideMovesTowardTheBallAtItsSpeedButNotPastIt()
        {
            Fielder catcher = Catcher(new CatcherCatchPitchAction());
            Func<float> side = () => catcher.Mecanim.Animator.GetFloat(DefAnimHelper.fCatchSideHash);

            // The catch side follows the ball's x by at most 0.1 per 0.1 s frame: 0 to 0.05 in one
            // step, then toward -0.3 it goes -0.05, -0.15, -0.25, and stops at -0.3 instead of
            // overshooting to -0.35.
            Pitch(5f, 0.05f);
            Assert.Equal(0.05f, side(), 4);
            Pitch(5f, -0.3f);
            Assert.Equal(-0.05f, side(), 4);
            Pitch(5f, -0.3f);
            Pitch(5f, -0.3f);
            Assert.Equal(-0.25f, side(), 4);
            Pitch(5f, -0.3f);
            Assert.Equal(-0.3f, side(), 4);
        }

        [Fact]
        public void AControllerWithNoAnimationDataIsWarnedAbout()
        {
            // No data now matches "Catcher", so the get-up lookup finds nothing.
            _animations[0].ControllerName = "Other";
            Fielder catcher = Catcher(new CatcherCatchPitchAction());
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is redirected to read the warning and restored in finally even if the
            // frame throws.
            Console.SetOut(output);
            try
            {
                Pitch(-1f);
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("Warning: Could not find the catch get up animation time", output.ToString());
            // The catch still happens, with an end time of 0 in place of the missing exit time.
            Assert.True(catcher.HasBall);
            Assert.Equal(0f, catcher.LastBehaviorTreeAnimationEndTime);
        }

        [Fact]
        public void AShuffleSteppingFielderIsSentToTheAimAtTheShuffleStepSpeed()
        {
            Fielder fielder = Shuffler(new Vector3(4f, 0f, 9f), FielderBT.eMovementType.ShufflestepMovement);
            SharedVector3 aim = (SharedVector3)fielder.FielderBT.GetVariable("AimForShuffleStepDestination");
            Engine.RunFrame();

            // Shuffle movement with a non-zero aim sets the shuffle-step bool, takes the 2.5
            // speed, moves the target to the aim and resets the aim to zero.
            Assert.True(fielder.Mecanim.Animator.GetBool(DefAnimHelper.bShuffleStepHash));
            Assert.Equal(2.5f, fielder.FielderBT.GetTargetMovingSpeed());
            Assert.Equal(new Vector3(4f, 0f, 9f), fielder.FielderBT.MovementTarget);
            Assert.Equal(Vector3.zero, aim.Value);
        }

        [Fact]
        public void ALaterAimIsTakenOnTheNextFrame()
        {
            Fielder fielder = Shuffler(new Vector3(-8f, 0f, 30f), FielderBT.eMovementType.ShufflestepMovement);
            Engine.RunFrame();
            ((SharedVector3)fielder.FielderBT.GetVariable("AimForShuffleStepDestination")).Value = new Vector3(-4f, 0f, 26f);
            Engine.RunFrame();

            Assert.Equal(new Vector3(-4f, 0f, 26f), fielder.FielderBT.MovementTarget);
        }

        [Fact]
        public void AZeroAimOrARunningFielderLeavesTheMovementAlone()
        {
            Fielder zero = Shuffler(Vector3.zero, FielderBT.eMovementType.ShufflestepMovement);
            Fielder running = Shuffler(new Vector3(4f, 0f, 9f), FielderBT.eMovementType.RunMovement);
            Engine.RunFrame();

            foreach (Fielder fielder in new[] { zero, running })
            {
                // Neither a zero aim nor run movement changes anything: no shuffle bool, speed
                // still 7, target still zero.
                Assert.False(fielder.Mecanim.Animator.GetBool(DefAnimHelper.bShuffleStepHash));
                Assert.Equal(7f, fielder.FielderBT.GetTargetMovingSpeed());
                Assert.Equal(Vector3.zero, fielder.FielderBT.MovementTarget);
            }
            // The running fielder's aim is left as it was, not reset.
            Assert.Equal(new Vector3(4f, 0f, 9f), ((SharedVector3)running.FielderBT.GetVariable("AimForShuffleStepDestination")).Value);
        }

        [Fact]
        public void TheMovementTaskSetsTheAgentFromTheTreeAndTurnsFastWhenTheFielderHasCatches()
        {
            Fielder walker = NewFielder<FielderBT>("walker", null, null, new Move());
            Fielder catcher = NewFielder<FielderBT>("catcher", null, null, new Move());
            // Only the walker's speed is set; the agent takes speed, acceleration and angular
            // speed from the tree.
            walker.FielderBT.SetTargetMovingSpeed(5f);
            catcher.HasCatches = true;
            Engine.RunFrame();

            NavMeshAgent agent = walker.GetComponent<NavMeshAgent>();
            Assert.Equal(5f, agent.speed);
            Assert.Equal(walker.FielderBT.GetAcceleration(), agent.acceleration);
            Assert.Equal(walker.FielderBT.GetAngularSpeed(), agent.angularSpeed);
            // A fielder with catches turns at 1000 whatever the tree holds.
            Assert.Equal(1000f, catcher.GetComponent<NavMeshAgent>().angularSpeed);
        }

        [Fact]
        public void TheAbstractBasesFetchTheirComponentOnAwake()
        {
            GameObject go = new GameObject("runner");
            go.SetActive(false);
            Runner runner = go.AddComponent<Runner>();
            // Runner and tree share one object, which the tasks search for their component.
            BehaviorTree tree = go.AddComponent<BehaviorTree>();
            RunnerTask runnerTask = new RunnerTask();
            CharacterTask characterTask = new CharacterTask();
            tree.AddTask(runnerTask);
            tree.AddTask(characterTask);
            go.SetActive(true);
            FielderCheck check = new FielderCheck();
            Fielder fielder = NewFielder<FielderBT>("fielder", null, null, check);
            Engine.RunFrame();

            Assert.Same(runner, runnerTask.Runner);
            // The character task finds the Runner, so a Runner serves as the Character.
            Assert.Same(runner, characterTask.Character);
            Assert.Same(fielder, check.Fielder);
        }
    }
}
