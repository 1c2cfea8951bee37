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
					// A group never stored keeps the true initializer.
					bool stored;
					if (expandedDict.TryGetValue(this.Id,out stored)) this.expanded = stored;
					this.expandedLoaded = true;
				}
				return this.expanded;
			}
			set {
				// Compared with the loaded value, so a stored entry is not left behind.
				if (value == this.Expanded) return;
	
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
