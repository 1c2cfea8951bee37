/*
 * Collects sticker ids to move from one stack to another and describes the batch as an API
 * payload. Ids are added while inactive. Start freezes the batch, and Finish unfreezes it and
 * calls the success callback, or the error callback when an Error is given.
 */
using Peldevio.Collections;
using Utils.Remote;

namespace Models.StickerMovement {
	public class StackMovement : IStickerMovement
	{
		bool isActive;
		System.Action positiveCallback;
		/// <summary>
		/// Finish calls both callbacks without a null check, so each must be supplied.
		/// </summary>
		System.Action<Error> negativeCallback;

		public StackMovement(StackType From, StackType To, System.Action PositiveCallback, System.Action<Error> NegativeCallback)
		{
			this.FromStack = From;
			this.ToStack = To;
			this.negativeCallback = NegativeCallback;
			this.positiveCallback = PositiveCallback;
			this.StickerIds = new List<long> ();
			this.Positions = new List<List<long>> ();
		}

		public StackType FromStack { get; private set; }
		public StackType ToStack { get; private set; }

		public bool IsEmpty {
			get { return this.StickerIds.Count == 0; }
		}

		public List<long> StickerIds { get; private set; }
		public List<List<long>> Positions { get; private set; }

		public ApiObject ToApiObject ()
		{
			// Produces {"from": fromName, "to": {toName: [stickerId, ...]}}. Repeated ids stay
			// repeated, one entry per copy moved.
			return new ApiObject {
				{ "from", FromStack.Name },
				{
					"to", new ApiObject {
						{ ToStack.Name, StickerIds }
					}
				}
			};
		}
		public void MoveStickers (List<long> StickerIds)
		{
			// Ignored between Start and Finish so the batch in flight can't change.
			if (!isActive) {
				this.StickerIds.AddRange (StickerIds);
			}
		}
		public void MoveSticker (long stickerId)
		{
			if (!isActive) {
				StickerIds.Add (stickerId);
			}
		}
		public void Start ()
		{
			isActive = true;
		}
		/// <summary>
		/// The id list is kept after finishing, so the same movement object still describes what
		/// was sent.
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
			return "StackMovement: From " + FromStack.Name + " To " + ToStack.Name;
		}
	}
}
