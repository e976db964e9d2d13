/*
 * Collects a set of renderers and switches them on or off together, recursing into nested
 * VisualList components. Init gathers the inspector-assigned renderers and, when auto-add is on,
 * every renderer that GetComponentsInChildren finds on this object and its active children,
 * skipping ones already listed. SetVisible then toggles them all.
 */
using UnityEngine;
using System.Collections.Generic;

public class VisualList : MonoBehaviour
{
	private List<Renderer> mto_ChildRenderers;
	public bool mb_AutoAddRenderers = true;
	public Renderer[] mto_Renderers;
	public VisualList[] mto_SubVisualLists;
	private bool mb_Initialized;
	
	protected virtual void Awake ()
	{
		Init();
	}
	
	/// <summary>
	/// The body runs once. Awake calls it, but other code may call it earlier, and the inspector
	/// array is dropped afterwards, so later changes to it have no effect.
	/// </summary>
	public void Init()
	{
		if( !mb_Initialized )
		{
			mto_ChildRenderers = new List<Renderer>();
			
			for( int i = 0 ; i < mto_Renderers.Length ; i++ )
			{
				mto_ChildRenderers.Add( mto_Renderers[i] );
			}
			mto_Renderers = null;
			
			if( mb_AutoAddRenderers )
			{
				foreach( Renderer o_ChildRenderer in GetComponentsInChildren<Renderer>() )
				{
					Renderer o_Renderer = mto_ChildRenderers.Find( ao_Renderer=>o_ChildRenderer==ao_Renderer );
					if( o_Renderer == null )
					{
						mto_ChildRenderers.Add( o_ChildRenderer );
					}
				}
			}
			
			mb_Initialized = true;
		}
	}
	
	protected virtual void Start ()
	{
	}
	
	protected virtual void OnDestroy ()
	{
	}
	
	public void SetVisible(bool ab_Visible)
	{
		// Before Init the renderer list is null, and only the sub-lists are toggled.
		if( mto_ChildRenderers != null )
		{
			foreach( Renderer o in mto_ChildRenderers )
			{
				o.enabled = ab_Visible;
			}
		}
		
		foreach( VisualList o in mto_SubVisualLists )
		{
			o.SetVisible(ab_Visible);
		}
	}
}
