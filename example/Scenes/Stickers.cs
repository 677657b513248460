using NSReward;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// The sticker book: GameManager copies its sticker and gift templates once per unlocked item
        /// (pictures from the object art, as in the games) and toggles between the two panels.
        /// </summary>
        public static void Stickers()
        {
            Camera();
            Transform ui = Canvas("StickerCanvas").transform;
            GameObject go = Go("StickerBook");
            go.Add<GameAssets>().folder = "Objects";
            GameManager book = go.Add<GameManager>();

            book.stickerPanel = Ui("StickerPanel", ui);
            book.stickerImage = Image("Sticker", Ui("Grid", book.stickerPanel.transform).Add<GridLayoutGroup>().transform);
            book.giftPanel = Ui("GiftPanel", ui);
            book.giftImage = Image("Gift", Ui("Grid", book.giftPanel.transform).Add<GridLayoutGroup>().transform);

            Button toggle = Button("Toggle", ui, book.ToggleReward, new Vector2(0, 440));
            book.toggleGift = Image("GiftTab", toggle.transform, "gift_tab", new Vector2(-100, 0));
            book.toggleSticker = Image("StickerTab", toggle.transform, "sticker_tab", new Vector2(100, 0));
            go.Add<EscapeListener>();
        }
    }
}
