/*
 * A fielder character: Awake caches its pitcher and fielder behaviour trees from the same
 * GameObject, and two setters push shuffle-step and catch-side values to its animator through
 * hashed parameter ids.
 */
namespace Game
{
	public class Fielder : Character
	{
		private PitcherBT _pitcherBT;
		private FielderBT _fielderBT;

		public PitcherBT PitcherBT { get { return _pitcherBT; } }
		public FielderBT FielderBT { get { return _fielderBT; } }
		public bool HasBall { get; set; }
		public bool HasCatches { get; set; }
		public float LastBehaviorTreeAnimationEndTime { get; set; }

		protected override void Awake()
		{
			// Creates the Mecanim that both setters write through.
			base.Awake();
			_pitcherBT = GetComponent<PitcherBT>();
			_fielderBT = GetComponent<FielderBT>();
		}

		public void SetShuffleStep(bool shuffleStep)
		{
			Mecanim.SetBool(DefAnimHelper.bShuffleStepHash, shuffleStep);
		}

		public void SetCatchSide(float catchSide)
		{
			Mecanim.SetFloat(DefAnimHelper.fCatchSideHash, catchSide);
		}
	}
}
