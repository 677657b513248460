/*
 * Drives a coloring screen: it switches between a book shelf and a drawing canvas, loads page
 * textures through BookUtil, saves the canvas when it has changed, and eases a crayon highlight
 * toward the chosen color. Page turns add up in _changeBy and are applied only after the loading
 * animation has shown, so quick Next/Previous clicks collapse into one turn. Screenshots are
 * written as PNG under /sdcard after the Android write permission is checked or requested. Save
 * only touches _activeBook when the canvas reports it is dirty.
 */
using System.IO;
using UnityEngine;
using RENBEVIO.ABC;
using System.Collections;
using RENBEVIO.ABC.Profile;
using DG.Tweening;
using UnityEngine.UI;



namespace ColoringActivity
{
	public class ActivityColoring : MonoBehaviour
	{
		private const string PERMISSION_TEXT = "We need 'Write Permission' to save screenshots. Please allow 'Write Permission'. You may need to check 'Settings > Apps > ABC World > Permissions'.";
		private const string PERMISSION_DENIED_TEXT = "Couldn't save file as 'Write Permission' was denied. Please enable 'Storage' permission in 'Settings > Apps > ABC World > Permissions'.";

		private const string COLORING_BOOKS = "/coloring_books.json";
		private const string SAVE_FOLDER = "/ABC_World";
		public GameObject coloringCanvas;
		public GameObject bookShelf;
		public string[] categories;
		public RectTransform crayonBG;
		public Animator loading;
		public ColorPrefab defaultColor;
		public RawImage snapshot;

		private Vector2 _crayonTarget;
		private bool _moveCrayonBG = false;
		/// <summary>
		/// Used as a per-second lerp factor: at about 0.016 s per frame the crayon covers roughly
		/// 16% of the remaining distance each frame.
		/// </summary>
		private const float CRAYON_SPEED = 10 ;
		/// <summary>
		/// Signed count of pages still to turn; set back to 0 once applied or when the shelf is
		/// shown.
		/// </summary>
		private int _changeBy;
		private IBook[] _books;
		private IBook _activeBook;
		private IDrawable _drawableCanvas;
		Animator _snapshot_anim;

		#region MonoBehaviour Methods
		void Awake()
		{
			_drawableCanvas = this.coloringCanvas.GetComponent<IDrawable>();
			_snapshot_anim = this.snapshot.GetComponent<Animator>();

			// Books are read once from the JSON file in streaming assets and kept for the life of
			// this component.
			_books = BookUtil.LoadBooks(COLORING_BOOKS);


		}

		void Start()
		{
			this.ShowShelf();
            GameSceneChanger.Instance.Loaded();
            defaultColor.OnClicked();
		}

		void Update()
		{
			if (_moveCrayonBG)
			{
				// Lerp covers a fraction of the remaining gap each frame, so it never lands
				// exactly; the 0.1 threshold snaps it into place and stops the movement.
				this.crayonBG.anchoredPosition = Vector2.Lerp (this.crayonBG.anchoredPosition, _crayonTarget, Time.deltaTime * CRAYON_SPEED);
				if (Vector2.Distance (this.crayonBG.anchoredPosition, _crayonTarget) < 0.1f) {
					this.crayonBG.anchoredPosition = _crayonTarget;
					_moveCrayonBG = false;
				}
			}
		}

		void OnApplicationPause(bool pause)
		{
			// The pause flag is ignored, so the canvas is saved both when the app pauses and when
			// it resumes.
			this.Save ();
		}
		#endregion

		#region Canvas Save & Load
		void Save()
		{
			// The file is named after the book's current page, which is why LoadNext saves before
			// turning pages: saving afterwards would store this drawing under the new page.
			if (this._drawableCanvas.isDirty)
			{
				BookUtil.SaveTexture (this._activeBook.book, this._activeBook.currentPage, this._drawableCanvas.texture);
			}
		}

		void RequestPermission(ButtonClickType result)
		{
			// Used as the dialog button callback; the clicked button type is not looked at.
			UniAndroidPermission.RequestPremission(AndroidPermission.WRITE_EXTERNAL_STORAGE, WritePermissionGranted, WritePermissionDenied);
		}


		void PlayScreenshotAnimation()
		{
			this.snapshot.texture = this._drawableCanvas.texture;
			this._snapshot_anim.SetTrigger ("snapshot");
		}

		void WritePermissionGranted()
		{
			
			string _foldername = "/sdcard" + SAVE_FOLDER;
			System.IO.Directory.CreateDirectory(_foldername);
			// UTC ticks make each screenshot file name distinct, so earlier saves are not
			// overwritten.
			_foldername = _foldername + "/ABC_World_" + System.DateTime.UtcNow.Ticks.ToString() + ".png";
			File.WriteAllBytes (_foldername, this._drawableCanvas.texture.EncodeToPNG ());
			OtherAudioSources.Instance.PlayReward ();
			PlayScreenshotAnimation ();
		}

		void WritePermissionDenied()
		{
            LogToGUI.Log("Error::ColoringActivityManager::SaveToGallary::WRITE_EXTERNAL_STORAGE permission denied");
            DialogBoxCreator.Instance.CreateNewDialogBox(PERMISSION_DENIED_TEXT, "OK", null, DialogBoxType.Info);
		}
		#endregion

		#region Async Methods
		IEnumerator NextFrame(System.Action action)
		{
			yield return new WaitForEndOfFrame ();
			if (action != null) {
				action ();
			}
		}

		IEnumerator FadeToLoad(System.Action action)
		{
			this.loading.SetBool ("show", true);
			// Waits for the length of whatever state layer 0 is in when the bool is set, which
			// serves as the fade-in time before the action runs.
			yield return new WaitForSeconds (this.loading.GetCurrentAnimatorStateInfo (0).length);
			if (action != null) {
				action ();
			}
		}
		#endregion

		#region Book Methods
		void LoadCurrent()
		{
			this._drawableCanvas.Reset (this._activeBook.Show ());
			Resources.UnloadUnusedAssets ();
			this.loading.SetBool ("show", false);
		}

		void LoadNext()
		{
			// If Next and Previous cancel out, _changeBy is 0 and only the loading overlay is
			// hidden, with no save or reload.
			if (this._changeBy != 0) {
				this.Save ();
				this._drawableCanvas.Reset (this._activeBook.TurnPages (this._changeBy));
				this._changeBy = 0;
				Resources.UnloadUnusedAssets ();
			}
			this.loading.SetBool ("show", false);
		}
		#endregion

		#region Click Methods
		public void SaveScreenShot()
		{
            try
            {
                if (UniAndroidPermission.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE))
                {
                    WritePermissionGranted();
                }
                else
                {
                    DialogBoxCreator.Instance.CreateNewDialogBox(PERMISSION_TEXT, "OK", RequestPermission, DialogBoxType.Info);
                }
            } catch(System.Exception e)
            {
                LogToGUI.Log("Error::ColoringActivityManager::SaveToGallary::"+e.Message);
            }
            
        }

		public void Next()
		{
			this._changeBy ++;
			// Stopping the pending fade means only one LoadNext runs, and it applies the whole
			// accumulated _changeBy.
			this.StopAllCoroutines ();
			this.StartCoroutine(this.FadeToLoad(this.LoadNext));
		}

		public void Previous()
		{
			this._changeBy --;
			this.StopAllCoroutines ();
			this.StartCoroutine(this.FadeToLoad(this.LoadNext));
		}

		public void Reset()
		{
			// Replaces the canvas with the untouched Resources image; the saved PNG stays on disk
			// until the next Save overwrites it.
			this._drawableCanvas.Reset (this._activeBook.ResetCurrent());
			Resources.UnloadUnusedAssets ();
		}

		public void SetColor(Color color, RectTransform rt)
		{
			this._drawableCanvas.SetColor (color);
			// Only the x position follows the clicked color, so the highlight slides sideways
			// along the crayon row.
			this._crayonTarget = new Vector2 (rt.anchoredPosition.x, this.crayonBG.anchoredPosition.y);
			this._moveCrayonBG = true;

            OtherAudioSources.Instance.PlaySwooshClick();
		}

		public void ResetCanvas(Texture2D texture)
		{
			this._drawableCanvas.Reset (texture);
		}

		public void OpenBook(string name)
		{
			for (int i = 0; i < _books.Length; i++) {
				if (this._books [i].book == name) {
					this._activeBook = this._books [i];
					this.HideShelf ();
					// Loading is deferred by a frame, after the canvas has been activated by
					// HideShelf.
					this.StartCoroutine (this.NextFrame (this.LoadCurrent));
					break;
				}
			}
		}

		public void ShowShelf()
		{
			this.coloringCanvas.SetActive (false);
			this.bookShelf.SetActive (true);
			// Any pending page turn is dropped, because _changeBy is reset here after the save.
			this.Save ();
			this._changeBy = 0;
            GameSceneChanger.Instance.SetHome();

            Resources.UnloadUnusedAssets();
        }

		public void HideShelf()
		{

			this.coloringCanvas.SetActive (true);
			this.bookShelf.SetActive (false);
            // Registers ShowShelf as the back action, so going back from the canvas returns to the
            // shelf.
            GameSceneChanger.Instance.SetBack(this.ShowShelf);
        }
		#endregion
	}
}
