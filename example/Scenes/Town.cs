using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// The Town: the town picture with one place per prop (named by the prop id) on the left, the
        /// shop list on the right; TownUI fills the list from TownClass. The canvas is drawn by the
        /// camera, so a dragged prop follows the pointer in world units.
        /// </summary>
        public static void Town()
        {
            Camera cam = Camera();
            Canvas canvas = Canvas("TownCanvas");
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = cam;
            Transform ui = canvas.transform;

            TownUI town = canvas.gameObject.Add<TownUI>();
            town.cam = cam;
            town.townImage = Image("TownImage", ui, "town", new Vector2(-300, 0));
            Vector2[] places = { new Vector2(-400, 250), new Vector2(0, 250), new Vector2(400, 250), new Vector2(-400, -250), new Vector2(0, -250) };
            for (int i = 0; i < places.Length; i++)
                Ui((i + 1).ToString(), town.townImage.transform, places[i]).Add<TownObjectTarget>().radius = 0.5f;
            town.coinsText = Label("Coins", ui, "0", new Vector2(700, 450));
            town.matGray = new Material(Shader.Find("UI/Grayscale")) { name = "Gray" };

            Button home = Button("Home", ui, town.ClickHome, new Vector2(-860, 440));
            town.homeButton = home.gameObject.AddComponent<Animator>().AddState("Idle", 0f).AddState("Pressed", 0.3f, null, "Idle")
                .AddTransition("Pressed", null, "Pressed");

            // The shop: a scrolling list whose first four children are the item template and the end
            // spaces of the carousel (SetUI moves the first two behind the copies; CheckIfComplete
            // counts these four and the entry being bought).
            town.scroller = Ui("Scroll", ui, new Vector2(700, 0)).Add<ScrollBarParent>();
            GameObject list = Ui("List", town.scroller.transform);
            town.scroller.content = list.GetComponent<RectTransform>();
            town.objectContainer = list.transform;
            TownObjectUI item = Ui("TownObject", list.transform).Add<TownObjectUI>();
            Ui("SpaceBottom", list.transform);
            Ui("SpaceTop", list.transform);
            Ui("SpaceTop2", list.transform);
            item.image = Image("Prop", item.transform);
            item.image.gameObject.AddComponent<Animator>().AddState("Wobble", 1f, null, "Wobble").enabled = false;
            item.image.gameObject.Add<Shadow>();
            item.priceText = Label("Price", item.transform, "", new Vector2(0, -80));
            town.townObjectEntity = item;

            // The win popup of a completed town.
            GameObject confetti = Go("Confetti", ui);
            ConfettiParticleController celebration = confetti.Add<ConfettiParticleController>();
            celebration.brightEffect = new[] { Go("Bright", confetti.transform).Add<ParticleSystem>() };
            WinPopup(canvas.gameObject, ui, celebration);
        }
    }
}
