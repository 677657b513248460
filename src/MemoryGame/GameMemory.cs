/*
 * Runs the pairs memory game. NewGame raises the level, derives an even tile count and places
 * copies of the tile template on random cells of a centred grid, one sprite per consecutive pair.
 * OpenTile holds the first revealed tile and compares the next by sprite, removing both on a match
 * and flipping both back otherwise. RemoveTile completes the game once the list is empty.
 */
using UnityEngine;
using DG.Tweening ;
using System.Collections.Generic ;
using System.Linq ;




namespace MemoryGame {
    public class GameMemory : Game
    {
        public MemoryTile tile ;
        public float[] tileScale ;
        public Sprite [] tileBackgrouds ;
        private MemoryTile firstOpenTile ; 

        private List<MemoryTile> tiles = new List<MemoryTile>();

        private int currentLevel ;
        private MemoryAssets _assets ;

        const int MAX_TILES = 20;


        protected override void Awake()
        {
            base.Awake();
            score = RENBEVIO.ABC.Profile.ProfileManager.instance.memory;
            _assets = GetComponent<MemoryAssets>();
            asset.loaded -= this.Enter;
            _assets.loaded += this.Enter;
        }


        public void RemoveTile(MemoryTile tile)
        {
            GameObject tileGO = tile.gameObject;
            tiles.Remove(tile);
            Destroy(tileGO);
            if (tiles.Count < 1) {
                Complete();
            }
        }

        public void OpenTile(MemoryTile tile)
        {
            if (firstOpenTile == null)
            {
                firstOpenTile = tile;
            }
            else
            {
                if (firstOpenTile.spriteRenderer.sprite == tile.spriteRenderer.sprite)
                {
                    
                    tile.Destroy();
                    firstOpenTile.Destroy();
                    firstOpenTile = null;

                    Correct();
                }
                else
                {
                    tile.Reset();
                    firstOpenTile.Reset();
                    firstOpenTile = null;

                    Incorrect();
                }
            }
        }

        /// <summary>
        /// Returns the largest divisor of n from sqrt(n) down to 2, or 1 when none divides it: 12
        /// gives 3, 14 gives 2, 4 gives 2.
        /// </summary>
        int GetDivisor(int n)
        {
            int max = (int)Mathf.Sqrt(n);
            for (int i = max; i > 1; i--)
            {
                if (n % i == 0)
                {
                    return i;
                }
            }
            return 1;
        }

    

        public override void Exit()
        {
            _assets.loaded -= this.Enter;
            
        }

        public override void Next()
        {
            for (int i = 0; i < tiles.Count; i++)
            {
                Destroy(tiles[i].gameObject);
            }
            tiles.Clear();
            base.Next();
        }

        public override void NewGame()
        {
            base.NewGame();
            currentLevel++;

            // Odd levels round up to the next even number, then 2 is added: levels 1 and 2 give 4
            // tiles, 3 and 4 give 6; the count stays even so every tile has a partner.
            int totalTiles = ((currentLevel % 2 == 0) ? currentLevel : currentLevel + 1) + 2; 

            if (totalTiles > MAX_TILES)
            {
                totalTiles = MAX_TILES;
            }

            int row = GetDivisor(totalTiles);
            int column = totalTiles / row ;

            if (row > column)
            {
                
                row = row + column; 
                column = row - column;
                row = row - column;
            }

            float spriteScale = 3f;

            // Offsets of the first column and row that centre the grid of 3-unit cells: 3 columns
            // put x at -3, 0 and 3.
            float maxColumn = -1 * (column - 1) * spriteScale / 2;
            float maxRow = -1 * (row - 1) * spriteScale / 2;           
            
            Sprite sprite = _assets.GetRandomcSprite();            

            List<int> indexList = new List<int>(Enumerable.Range(0, totalTiles));

            // The upper bound is exclusive, so the last backface is never picked; the pick is then
            // swapped to the end, so the next game cannot reuse it.
            int bgIndex = Random.Range (0, tileBackgrouds.Length- 1);

            tile.GetComponent<Block>().SetBackface(tileBackgrouds [bgIndex]) ;

            Sprite tempSprite = tileBackgrouds [bgIndex] ;

            tileBackgrouds[bgIndex] = tileBackgrouds[tileBackgrouds.Length - 1] ;

            tileBackgrouds[tileBackgrouds.Length - 1] = tempSprite ;



            for (int i = 0; i < totalTiles; i++)
            {
               MemoryTile child =  Instantiate(tile , this.transform ) ;
                child.game = this ; 
				// A new sprite is drawn on every even index, so tiles 0 and 1 share one, tiles 2
				// and 3 the next, and so on.
				if (i % 2 == 0) {
					sprite = _assets.GetRandomcSprite();
				}
                child.spriteRenderer.sprite = sprite;               



                // Each tile takes a random cell still in indexList and removes it, so no cell is
                // used twice; cell 4 with 3 columns lands at column 1, row 1.
                int indexListPos = Random.Range(0, indexList.Count);
                child.transform.localPosition = new Vector3(
                    maxColumn + (indexList[indexListPos] % column) * spriteScale,
                    maxRow + (indexList[indexListPos] / column) * spriteScale,
                    0);

                indexList.RemoveAt(indexListPos);                
                tiles.Add(child);
            }

            // The index is 0 for 4 tiles, 1 for 6 and 8 for the cap of 20, so tileScale needs nine
            // entries.
            this.transform.localScale = Vector3.one * tileScale [(totalTiles - 1) / 2 - 1];
        }
    }
}
