/*
 * Reads a scan reply into a ScanObject. Missing keys become empty strings, which make IsValid
 * false. Writing is not supported and throws.
 */
using System;
using Peldevio.Collections;
using Scanner.Models;
using Utils.Remote.Mapping;

namespace Scanner.Mapper
{
	public class ScanObjectMapper : IDataMapper<ScanObject>
	{
		public ScanObjectMapper ()
		{
		}

		public ScanObject Read (Dictionary<string, object> data)
		{
			return new ScanObject {
				uid = Reader.String (data, "object_uid", string.Empty),
				context = Reader.String (data, "context", string.Empty)
			};
		}

		public Dictionary<string, object> Write (ScanObject obj)
		{
			throw new NotSupportedException ();
		}
	}
}
