/*
 * Reads a swap bonus from server data, with a blank type and an empty id list when fields are
 * missing; writing is not supported.
 */
using System;
using Peldevio.Collections;
using Swap.Models;
using Utils.Remote.Mapping;

namespace Swap.Mappers
{
	public sealed class SwapBonusMapper : IDataMapper<SwapBonus>
	{
		public SwapBonus Read(Dictionary<string, object> data)
		{
			return new SwapBonus
			{
				type = Reader.String(data, "type", string.Empty),
				sticker_ids = Reader.Lists.Long(data, "sticker_ids", new List<long>(0))
			};
		}

		public Dictionary<string, object> Write(SwapBonus bonus)
		{
			throw new NotSupportedException();
		}
	}
}
