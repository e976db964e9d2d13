/*
 * Builds one renderer per data item from a prefab under the container, placing item i at i times
 * the delta, and raises ItemSelected with the item's index when its renderer is pressed; SetData
 * always clears the previous renderers first.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Game
{
	/// <summary>
	/// A list of renderers made from one prefab under a container, one an item, each a delta below the last.
	/// </summary>
	public class UIScrollList<T>
	{
		public event Action<eScrollListEvents, UIScrollList<T>, Device, object> OnScrollListEvent = delegate { };

		private readonly GameObject _container;
		private readonly GameObject _rendererPrefab;
		private readonly Vector3 _delta;
		private readonly List<UIRenderer<T>> _renderers = new List<UIRenderer<T>>();
		private List<T> _data = new List<T>();

		public UIScrollList(GameObject container, GameObject rendererPrefab, int visibleItems, Vector3 delta)
		{
			_container = container;
			_rendererPrefab = rendererPrefab;
			_delta = delta;
		}

		public List<UIRenderer<T>> Renderers { get { return _renderers; } }
		public List<T> Data { get { return _data; } }

		public void SetData(List<T> data)
		{
			Reset();
			_data = data;
			for (int i = 0; i < data.Count; i++)
			{
				// A copy per pass, so each press handler reports its own index rather than the
				// final loop value.
				int index = i;
				GameObject item = Object.Instantiate(_rendererPrefab, _container.transform);
				// With a delta of (0,-40,0), the third item (i = 2) sits at (0,-80,0).
				item.transform.localPosition = (float)i * _delta;
				UIRenderer<T> itemRenderer = item.GetComponent<UIRenderer<T>>();
				itemRenderer.SetData(data[i]);
				_renderers.Add(itemRenderer);
				UIEventDeviceListener.Get(item).onItemPressed += (source, device) => OnScrollListEvent(eScrollListEvents.ItemSelected, this, device, index);
			}
		}

		public void Reset()
		{
			_renderers.ForEach(r => Object.Destroy(r.gameObject));
			_renderers.Clear();
			_data = new List<T>();
		}
	}
}
