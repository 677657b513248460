/*
 * Book is a JSON-loaded list of page names with a page cursor that wraps in both directions, and
 * BookUtil turns each page into a texture, preferring a user-saved PNG in persistent data over the
 * original Resources image. Saved files are keyed by book name and page name, so SaveTexture and
 * GetSavedTexture must build the same path.
 */
using UnityEngine;
using RENBEVIO.ABC.Profile;


namespace ColoringActivity
{
	[System.Serializable]
	public class Book : IBook
	{
		[SerializeField]
		string[] pages;
		[SerializeField]
		string bookName;

		/// <summary>
		/// The cursor is not read from JSON and starts at 0; Show sets it back to 0 each time a
		/// book is opened.
		/// </summary>
		[System.NonSerialized]
		int _activePage;

		public string book {

			get { 
				return this.bookName;
			}
		}

		public string currentPage {
			get { 
				return this.pages[this._activePage];
			}
		}

		public Texture2D TurnPages(int pages)
		{
			// Wraps in both directions; with 5 pages, page 0 - 1 gives 4 and page 4 + 2 gives 1.
			this._activePage += pages;
			if (this._activePage < 0) {
				// The double modulo also handles steps larger than the book: with 5 pages, -7 % 5
				// is -2, and (5 + -2) % 5 gives page 3.
				this._activePage = (this.pages.Length + this._activePage % this.pages.Length) % this.pages.Length;
			} else if (this._activePage >= this.pages.Length) {
				this._activePage = this._activePage % this.pages.Length;
			}
			return BookUtil.GetTexture (this.bookName, this.pages [this._activePage]);
		}

		public Texture2D Show()
		{
			this._activePage = 0;
			return BookUtil.GetTexture (this.bookName, this.pages [this._activePage]);
		}

		public Texture2D ResetCurrent()
		{
			return BookUtil.GetOriginalTexture (this.bookName, this.pages [this._activePage]);
		}

	}

	public class BookUtil
	{
		private const string PATH_CONSTANT = "/coloring";
		private const string ORIGINAL_PATH_CONSTANT = "coloring";
		private const int WIDTH = 1024;
		private const int HEIGHT = 768;

		public static Book[] LoadBooks(string filename)
		{
			System.Collections.Generic.List<Book> books = new System.Collections.Generic.List<Book> ();
			JSONUtils.LoadList<Book> (Application.streamingAssetsPath + filename, ref books);
			return books.ToArray ();
		}

		static Texture2D GetSavedTexture(string category, string name)
		{
			string _path = Application.persistentDataPath + PATH_CONSTANT + "/" + category + "/" + name;
			if (System.IO.File.Exists (_path)) {
				// The size given here is only initial; LoadImage replaces it with the dimensions
				// of the stored PNG.
				Texture2D _texture = new Texture2D (WIDTH, HEIGHT);
				byte[] _data = System.IO.File.ReadAllBytes (_path);
				_texture.LoadImage (_data);
				return _texture;
			}

			return null;
		}

		public static Texture2D GetOriginalTexture(string category, string name)
		{
			string _path = ORIGINAL_PATH_CONSTANT + "/"+category+"/"+name;

			// The path is relative to a Resources folder and has no extension; the cast gives null
			// if the asset is missing or not a Texture2D.
			Texture2D _texture = Resources.Load<Texture> (_path) as Texture2D;
			return _texture;
		}

		public static Texture2D GetTexture(string category, string name)
		{
			Texture2D _texture = GetSavedTexture (category, name);
			if (_texture == null) {
				_texture = GetOriginalTexture (category, name);
			}
			return _texture;
		}

		public static void SaveTexture(string category, string name, Texture2D texture)
		{
			// Each folder level is created separately, so the first save of any book builds the
			// whole /coloring/<book> tree.
			string _folder = Application.persistentDataPath + PATH_CONSTANT;
			if (!System.IO.Directory.Exists (_folder)) {
				System.IO.Directory.CreateDirectory (_folder);
			}

			_folder += "/" + category;
			if (!System.IO.Directory.Exists (_folder)) {
				System.IO.Directory.CreateDirectory (_folder);
			}

			_folder += "/" + name;
			byte[] bytes = texture.EncodeToPNG ();
			System.IO.File.WriteAllBytes (_folder, bytes);
		}

	}
}
