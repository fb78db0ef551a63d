/*
 * Typed list of RssItem objects on CollectionBase; the indexer casts each stored entry back, and
 * Remove returns false instead of throwing for an out-of-range index.
 */
using System;
using System.Collections;

namespace scdesigner
{
	[System.Serializable]
	public class RssItems : CollectionBase
	{
		public RssItem this[int item]
		{
			get
			{
				return this.getItem(item);
			}
		}

		public void Add(RssItem rssItem)
		{
			List.Add(rssItem);
		}

		public bool Remove(int index)
		{
			if (index > Count - 1 || index < 0)
			{
				return false;
			}
			else
			{
				List.RemoveAt(index);
				return true;
			}
		}

		private RssItem getItem(int Index)
		{
			return (RssItem)List[Index];
		}
	}
}
