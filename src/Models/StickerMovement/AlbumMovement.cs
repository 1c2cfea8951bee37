/*
 * Collects stickers to glue from a stack into the album and describes that batch as an API
 * payload. Pairs are added while the movement is inactive. Start freezes the batch, and Finish
 * unfreezes it and runs exactly one callback.
 */
using Peldevio.Collections;
using Utils.Remote;

namespace Models.StickerMovement {
	public class AlbumMovement : IStickerMovement
	{
		bool isActive;
		System.Action positiveCallback;
		/// <summary>
		/// Finish calls both callbacks without a null check, so each must be supplied.
		/// </summary>
		System.Action<Error> negativeCallback;

		public AlbumMovement(StackType From, System.Action PositiveCallback, System.Action<Error> NegativeCallback)
		{
			this.FromStack = From;
			this.negativeCallback = NegativeCallback;
			this.positiveCallback = PositiveCallback;
			this.StickerIds = new List<long> ();
			this.Positions = new List<List<long>> ();
		}

		public StackType FromStack { get; private set; }
		public StackType ToStack { get { return StackType.Album; } }

		public bool IsEmpty {
			// Emptiness is judged by Positions. This matches StickerIds here, because
			// GlueInSticker always adds to both.
			get { return this.Positions.Count == 0; }
		}

		public List<long> StickerIds { get; private set; }
		public List<List<long>> Positions { get; private set; }

		public ApiObject ToApiObject ()
		{
			// Produces {"from": stackName, "to": {albumName: [[stickerId, position], ...]}}.
			return new ApiObject {
				{ "from", FromStack.Name },
				{
					"to", new ApiObject {
						{ ToStack.Name, Positions }
					}
				}
			};
		}
		public void GlueInSticker (long StickerId, long AlbumPosition)
		{
			// Additions are ignored between Start and Finish, so the batch being sent stays
			// unchanged.
			if (!isActive)
			{
				StickerIds.Add (StickerId);
				Positions.Add (new List<long> { StickerId, AlbumPosition });
			}
		}
		public void Start ()
		{
			isActive = true;
		}
		/// <summary>
		/// The collected lists are not cleared, so a later Finish or ToApiObject still sees the
		/// same batch.
		/// </summary>
		public void Finish (Error Error = null)
		{
			isActive = false;
			if (Error == null)
			{
				positiveCallback ();
			}
			else
			{
				negativeCallback (Error);
			}
		}
		public override string ToString ()
		{
			return "AlbumMovement: From " + FromStack.Name;
		}
	}
}
