using Models;
using Peldevio.Collections;

namespace Services
{
	public interface IStickerRepository
	{
		/// <summary>
		/// Uses the Peldevio.Collections List, not the System one.
		/// </summary>
		List<Sticker> All();
		List<Group> Groups();
		Sticker Get (long id);
		Group GetGroup (string uid);
	}
}
