using Peldevio.UI;
using UnityEngine;

namespace Scenes.Dashboard.Views.Base
{
	/// <summary>
	/// Builds sticker views from the shared sticker prefab.
	/// </summary>
	public class SimpleStickerFactory
	{
		public static GameObject Prefab
		{
			get { return Instantiator.AsPrefab("Scenes/Dashboard/Sticker"); }
		}

		public SimpleStickerView BuildView(IStickerInfo info, GameObject parent)
		{
			var view = parent.AddChild(Prefab).AddComponent<SimpleStickerView>();
			view.InitFromFactory();
			view.Fill(info);
			return view;
		}
	}
}
