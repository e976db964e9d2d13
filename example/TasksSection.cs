/*
 * Sets up animation data, an AI manager, a baseball and a ball-game model, then builds three
 * fielders with Fielder and runs frames against each. It prints the pitcher's CanPitch status
 * while a blade wipe closes, the catcher's catch side as a pitch comes in until he holds the ball,
 * and the second baseman's shuffle-step movement toward a shared aim point.
 */
using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;
using Game;
using UnityEngine;
using UnityEngine.AI;

namespace Example
{
    // A pitcher, a catcher and a second baseman: each a Fielder with its tree.
    public static class TasksSection
    {
        // A movement task, as the 2B's tree asset names one.
        class MoveToTarget : AbstractFielderNavMeshAgentMovement { }

        public static void Run()
        {
            var controller = new RuntimeAnimatorController { name = "Fielder" };
            // AIManager.GetDataForController matches on ControllerName and returns an empty
            // AnimationData when no entry matches, so this key must equal the name that lookup is
            // given.
            var data = new AnimationData { ControllerName = controller.ToString() };
            data.States.Add(new AnimationData.Data { StateName = "Catcher_GetUp_NoBall", ExitTime = 0.8f });
            new GameObject("AI").AddComponent<AIManager>().SetSerialized("_animationData", new List<AnimationData> { data });
            var ball = new GameObject("Baseball").AddComponent<Baseball>();
            var model = new GameObject("Game").AddComponent<BallGameModel>().SetSerialized("_baseball", ball)
                .SetSerialized("_attributeContext", new AttributeEditorContext().SetSerialized("_shuffleStepMoveSpeed", 2.5f));

            var canPitch = new CanPitch();
            var pitcher = Fielder<PitcherBT>("Pitcher", controller, "StartPitch", new SharedBool { Value = true }, canPitch);
            var blades = ManagerSingleton<BladeScreenWipe>.Instance;
            blades.WipeScreenToStateWithDelay(0.2f, BladeScreenWipe.eWipeState.Closed, () => Debug.Log("  the blades are closed"));
            // Seven frames of 0.15 s cover 1.05 s; the 0.2 s wipe delay has passed by the end of
            // frame 2, at 0.30 s.
            for (int frame = 1; frame <= 7; frame++)
            {
                Engine.RunFrame(0.15f);
                Debug.Log("frame " + frame + ": " + blades.CurrentState + ", CanPitch " + pitcher.PitcherBT.GetStatus(canPitch));
            }

            var catcher = Fielder<FielderBT>("Catcher", controller, "AimForShuffleStepDestination", new SharedVector3(), new CatcherCatchPitchAction());
            model.OnPitchCaught += () => Debug.Log("  OnPitchCaught");
            model.OnBallCaught += f => Debug.Log("  OnBallCaught: " + f.name + ", HasBall " + f.HasBall);
            model.OnBallCatchEnded += f => Debug.Log("  OnBallCatchEnded, get-up " + f.LastBehaviorTreeAnimationEndTime + " s");
            model.WasBallPitched = true;
            Debug.Log("A pitch 0.25 m right of the catcher:");
            // The ball steps in 4 m a frame, through z = 12, 8, 4, 0, -4 and on; catcher.HasBall,
            // set by BallGameModel.DispatchBallCaught, is the loop's only exit.
            for (float z = 12f; !catcher.HasBall; z -= 4f)
            {
                ball.transform.position = new Vector3(0.25f, 1f, z);
                Engine.RunFrame(0.1f);
                Debug.Log("z " + z + ": catch side " + catcher.Mecanim.Animator.GetFloat(DefAnimHelper.fCatchSideHash));
            }

            // Kept so its Value can be printed after the tasks start and replaced with a second
            // aim before the next frame.
            var aim = new SharedVector3 { Value = new Vector3(12f, 0f, 25f) };
            var second = Fielder<FielderBT>("2B", controller, "AimForShuffleStepDestination", aim, new ChangeShuffleStepMoveTarget(), new MoveToTarget());
            second.FielderBT.MovementType = FielderBT.eMovementType.ShufflestepMovement;
            var agent = second.GetComponent<NavMeshAgent>();
            Debug.Log("2B's agent speed " + agent.speed + "; tasks start:");
            Engine.RunFrame();
            Debug.Log("  shuffle step " + second.Mecanim.Animator.GetBool(DefAnimHelper.bShuffleStepHash) + ", to " + second.FielderBT.MovementTarget + ", aim now " + aim.Value);
            Debug.Log("  agent speed " + agent.speed + ", acceleration " + agent.acceleration + ", angular speed " + agent.angularSpeed);
            aim.Value = new Vector3(8f, 0f, 22f);
            Engine.RunFrame();
            Debug.Log("a second aim: to " + second.FielderBT.MovementTarget + ", aim now " + aim.Value);
        }

        // A fielder built inactive, its tree holding its asset's variable and tasks, then activated like a scene load.
        static Fielder Fielder<T>(string name, RuntimeAnimatorController controller, string variable, SharedVariable value, params Task[] tasks) where T : Behavior
        {
            GameObject go = new GameObject(name);
            // Built inactive so the Animator's controller, the agent, the tree's variable and its
            // tasks are all in place before any component wakes.
            go.SetActive(false);
            go.AddComponent<Animator>().runtimeAnimatorController = controller;
            go.AddComponent<NavMeshAgent>();
            T tree = go.AddComponent<T>();
            Fielder fielder = go.AddComponent<Fielder>();
            tree.SetVariable(variable, value);
            // Tasks are added to the tree in the order given.
            Array.ForEach(tasks, tree.AddTask);
            go.SetActive(true);
            return fielder;
        }
    }
}
