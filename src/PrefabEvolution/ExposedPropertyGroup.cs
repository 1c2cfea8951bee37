using System;
using System.Collections.Generic;
using UnityEngine;

namespace PrefabEvolution {

	[Serializable]
	public class ExposedPropertyGroup : BaseExposedData {
		public static Dictionary<int,bool> expandedDict = new Dictionary<int, bool>();
		
		private bool expandedLoaded = false;
		private bool expanded = true;

		public ExposedPropertyGroup()
		{
			
		}

		public bool Expanded {
			get {
				if (!this.expandedLoaded)
				{
					// TryGetValue overwrites expanded with false when Id has no entry, so a group
					// never stored reads collapsed despite the true initializer.
					expandedDict.TryGetValue(this.Id,out this.expanded);
					this.expandedLoaded = true;
				}
				return this.expanded;
			}
			set {
				if (value == this.expanded) return;
	
				if (!expandedDict.ContainsKey(this.Id))
				{
					expandedDict.Add(this.Id,true);
				}
				expandedDict[this.Id] = value;
				this.expanded = value;
			}
		}
	}
}
