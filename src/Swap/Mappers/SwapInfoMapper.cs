/*
 * Turns one entry of the "received_swaps" list into a SwapInfo for SwapController; mapping goes
 * one way only.
 */
using System;
using Models;
using Models.Mapper;
using Peldevio.Collections;
using Swap.Models;
using Utils.Remote.Mapping;

namespace Swap.Mappers
{
	/// <summary>
	/// Reads a received swap; missing sticker lists are empty and missing users blank.
	/// </summary>
	public sealed class SwapInfoMapper : IDataMapper<SwapInfo>
	{
		/// <summary>
		/// A missing uid reads as empty, and that uid is what "execute_swap" later sends.
		/// </summary>
		public SwapInfo Read(Dictionary<string, object> data)
		{
			return new SwapInfo
			{
				uid = Reader.String(data, "uid", string.Empty),
				given = Reader.Lists.Long(data, "given", new List<long>(0)),
				received = Reader.Lists.Long(data, "received", new List<long>(0)),
				myself = Reader.Nested(data, "myself", new UserInfoMapper(), new UserInfo()),
				trading_partner = Reader.Nested(data, "trading_partner", new UserInfoMapper(), new UserInfo())
			};
		}

		/// <summary>
		/// Throws, as swaps are never sent back in this form.
		/// </summary>
		public Dictionary<string, object> Write(SwapInfo swap)
		{
			throw new NotSupportedException();
		}
	}
}
