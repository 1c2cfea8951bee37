/*
 * One album page: its group, prefab name and the view type that displays it.
 */
using System;
namespace Models.VirtualAlbum
{
	public class Page
	{
		public Page (string groupUid, string prefabName, System.Type viewClass)
		{
			this.GroupUid = groupUid;
			this.PrefabName = prefabName;
			ViewClass = viewClass;
		}

		public string GroupUid { get ; private set ; }
		public string PrefabName { get; private set; }
		public Type ViewClass { get; set; }
		
		/// <summary>
		/// A page with a null or empty prefab name counts as empty.
		/// </summary>
		public bool IsEmpty { get { return string.IsNullOrEmpty (this.PrefabName); } }
	}
}
