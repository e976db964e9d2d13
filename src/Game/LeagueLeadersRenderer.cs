/*
 * Fills and colours one row of the league leaders table from a PlayerStatData entry. SetData
 * stores the entry, and SetVisual writes the rank, team logo, position, initial and surname, and
 * one stat per label. Each call picks pitching or batting values from the league leaders view's
 * current mode. Focus events from the shared focus controller turn the whole row white or blue,
 * while SetHighlightedColumnText keeps one column white as a cursor. Both paths share
 * currentHighlightedColumnIndex and isCurrentRowHighlighted, so neither undoes the other's
 * colouring.
 */
using System;
using GameFramework;
using UnityEngine;

namespace Game
{
	public class LeagueLeadersRenderer : UIRenderer<PlayerStatData>
	{
		#region Public Members

		public PlayerStatData Data { get; protected set; }

		/// <summary>
		/// Column indices used by the column cursor. Index 1 has no text label in this row. Stat
		/// label i sits at column statStartcolumn + i, so stat 0 is column 4 and stat 2 is column
		/// 6.
		/// </summary>
		public static readonly int rankColumn = 0;
		public static readonly int positionColumn = 2;
		public static readonly int playerNameColumn = 3;
		public static readonly int statStartcolumn = 4;

		#endregion
		#region Unity Hooks

		/// <summary>
		/// Handlers are attached to the shared focus controller here and removed in OnDestroy, so a
		/// destroyed row is never called back.
		/// </summary>
		private void Awake()
		{
			UIScreenViewMgr.Instance.FocusController.OnFocusEvent += OnFocusEvent;
			UIScreenViewMgr.Instance.FocusController.OnUnfocusEvent += OnUnfocusEvent;
		}

		private void OnDestroy()
		{
			UIScreenViewMgr.Instance.FocusController.OnFocusEvent -= OnFocusEvent;
			UIScreenViewMgr.Instance.FocusController.OnUnfocusEvent -= OnUnfocusEvent;
		}

		#endregion

		#region Public voids
		
		public override void SetData(PlayerStatData obj)
		{
			Data = obj;
			SetVisual();
		}

		#endregion

		#region Private voids

		private void SetVisual()
		{
			_rank.text = Data.RankNumber.ToString();
			CYVERATeamInfo info = ManagerSingleton<SimulationDataManager>.Instance.GetCYVERATeamInfo(Data.PlayerTeam);
			// The logo array is indexed by the team info's Id cast to int, so the texture order
			// must follow that Id enum.
			_teamIcon.mainTexture = ManagerSingleton<UITextureManager>.Instance.TeamLogoTextures[(int)info.Id];
			_position.text = RBITeamPositionExt.GetPositionShortName(Data.Position);
			// Builds the first character of the first name, a period and the last name, so a first
			// name starting with A and last name Lee gives "A. Lee".
			_playerName.text = String.Format("{0}. {1}", Data.PlayerFirstName[0], Data.PlayerLastName);
			
			// Each label index is cast to the matching stat enum, so the label order in _stat must
			// follow the enum order for the current mode.
			for (int i = 0; i < _stat.Length; i++)
			{
				if (UIScreenFactory.LeagueLeadersViewInstance.ShowPitchingStats)
				{
					_stat[i].text = Data.GetPitchingStats((PlayerStatData.PitchingScreenStats)i);
				}
				else
				{
					_stat[i].text = Data.GetBattingStats((PlayerStatData.BattingScreenStats)i);
				}
			}
			
		}

		public void SetHighlighted(bool isHighlighted)
		{
			_highlight.SetActive(isHighlighted);
		}

		#endregion

		#region Event Handlers

		public void OnClick()
		{
			UIScreenFactory.LeagueLeadersViewInstance.SetPlayerStatsFocus(Data.RankNumber - 1); // - 1 for the index.
		}

		private void OnFocusEvent(GameObject go, Device device)
		{
			if (go == gameObject)
			{
				SetHightlightedRowText(Color.white);
				isCurrentRowHighlighted = true;
			}
		}

		private void OnUnfocusEvent(GameObject go, Device device)
		{
			if (go == gameObject)
			{
				SetHightlightedRowText(blueColor);
				isCurrentRowHighlighted = false;
			}
		}

		/// <summary>
		/// Recolours every text label except the one under the column cursor, so focusing or
		/// unfocusing the row never clears the cursor's white. The team icon is not a text and is
		/// left alone.
		/// </summary>
		public void SetHightlightedRowText(Color newColor)
		{
			if (currentHighlightedColumnIndex != rankColumn)
			{
				_rank.color = newColor;
			}
			if (currentHighlightedColumnIndex != positionColumn)
			{
				_position.color = newColor;
			}
			if (currentHighlightedColumnIndex != playerNameColumn)
			{
				_playerName.color = newColor;
			}
			for (int i = 0; i < _stat.Length; i++)
			{
				if (currentHighlightedColumnIndex != statStartcolumn + i)
				{
					_stat[i].color = newColor;
				}
			}
		}

		/// <summary>
		/// Example on an unfocused row moving from column 5 to column 6: _stat[1] goes back to
		/// blue, _stat[2] turns white and 6 is stored. On a focused row the old column stays white,
		/// since the whole row already is. The starting value -1 and index 1 match no label.
		/// </summary>
		public void SetHighlightedColumnText(int index)
		{
			if (!isCurrentRowHighlighted)
			{
				if (currentHighlightedColumnIndex == rankColumn)
				{
					_rank.color = blueColor;
				}
				else if (currentHighlightedColumnIndex == positionColumn)
				{
					_position.color = blueColor;
				}
				else if (currentHighlightedColumnIndex == playerNameColumn)
				{
					_playerName.color = blueColor;
				}
				else if (currentHighlightedColumnIndex > playerNameColumn)
				{
					_stat[currentHighlightedColumnIndex - statStartcolumn].color = blueColor;
				}
			}
			if (index == rankColumn)
			{
				_rank.color = Color.white;
			}
			else if (index == positionColumn)
			{
				_position.color = Color.white;
			}
			else if (index == playerNameColumn)
			{
				_playerName.color = Color.white;
			}
			else if (index > playerNameColumn)
			{
				_stat[index - statStartcolumn].color = Color.white;
			}
			currentHighlightedColumnIndex = index;
		}
		#endregion

		#region unity members
		[SerializeField]
		private UILabel _rank;
		[SerializeField]
		private UITexture _teamIcon;
		[SerializeField]
		private UILabel _position;
		[SerializeField]
		private UILabel _playerName;

		[SerializeField]
		private UILabel[] _stat = new UILabel[15];
		[SerializeField]
		private GameObject _highlight;

		/// <summary>
		/// -1 means no column cursor has been placed yet.
		/// </summary>
		int currentHighlightedColumnIndex = -1;
		bool isCurrentRowHighlighted;
		/// <summary>
		/// Unfocused text colour, used both when the row loses focus and when the cursor leaves a
		/// column.
		/// </summary>
		Color blueColor = new Color(0.0f, 0.05078125f, 0.25f);
		#endregion

	}
}
