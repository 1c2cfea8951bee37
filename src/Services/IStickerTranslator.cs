/*
 * Contract that yields string labels for one sticker, one sticker id, or a list of ids.
 */
using Peldevio.Collections;
using Models;

namespace Services
{
	public interface IStickerTranslator
	{
		string Label (Sticker sticker);
		string LabelById (long stickerId);
		string LabelByIds (List<long> stickerIds);
	}
}
