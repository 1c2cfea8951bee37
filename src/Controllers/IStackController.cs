/*
 * Exposes stack info, returns the last n stickers of the swap or temp stack, and applies
 * IStickerMovement moves.
 */
using Models;
using Models.StickerMovement;

namespace Controllers
{
    public interface IStackController
    {
        StackControllerInfo Info { get; }

        Sticker[] LastFromSwapStack(int n);

        Sticker[] LastFromTempStack(int n);

        void MoveSticker(IStickerMovement movement);
    }
}
