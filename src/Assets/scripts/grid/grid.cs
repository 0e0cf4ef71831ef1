using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the letter board on Start and places 12 words from the pool. Its static fields are shared
/// with InputController.
/// </summary>
public class grid : MonoBehaviour {

    public static int WordCount = 0;
   
    
    public static List<string> wordplatelist = new List<string>();

    public static string currentWord = InputController.selectedword;


    [SerializeField] private int rows, cols;
    [SerializeField] private Vector2 gridSize, gridOffset;
    [SerializeField] private Sprite cellSprite;
    public int gridheight = 14;
    public int gridwidth = 14;
    private Vector2 cellSize, cellScale; // from grid and others

    public int replace;
    private int tileselector;
    public TextAsset wordpool; // actual wordlist loaded from a text file
    public string[] words;
    public string[] gameboard;
    
    public List<GameObject> tile = new List<GameObject>();
    public List<GameObject> tilesprite = new List<GameObject>();
    public GameObject tileprefab;
    

    public GameObject tiletofind;
    public string checkingcoord;
    public string[] wordsused;
    public List<GameObject> selectedtiles = new List<GameObject>();

    

    public List<GameObject> blacklist = new List<GameObject>();
    public List<GameObject> wordlist = new List<GameObject>();
    public List<int> wordblacklist = new List<int>();

    public GameObject Word0;
    public GameObject Word1;
    public GameObject Word2;
    public GameObject Word3;
    public GameObject Word4;
    public GameObject Word5;
    public GameObject Word6;
    public GameObject Word7;
    public GameObject Word8;
    public GameObject Word9;
    public GameObject Word10;
    public GameObject Word11;
    public GameObject Word12;

    public bool erased;

    

    public static int wordlistsize;
    public static bool justclicked;

    public string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";// for letter randomize

    //first time it ran only done on start
    void Start() {

        InitCells();

    }

    private void InitCells() {
        GameObject spriteHolder = new GameObject();
        spriteHolder.AddComponent<SpriteRenderer>().sprite = cellSprite;
        cellSize = spriteHolder.GetComponent<SpriteRenderer>().sprite.bounds.size;// spirte which defines the cells- size axes
        // For example, gridSize 14 by 14 over 14 rows and columns gives 1-unit cells, and a
        // 0.5-unit sprite then scales by 2.
        Vector2 newcellsize = new Vector2(gridSize.x / cols, gridSize.y / rows);// makes it so special characters can fit in!
        cellScale.x = newcellsize.x / cellSize.x;
        cellScale.y = newcellsize.y / cellSize.y;
        cellSize = newcellsize;
        // Scaled before cloning so every tile copy inherits the scale.
        spriteHolder.transform.localScale = cellScale;
        for (int j = 0; j < rows; j++) {
            for (int k = 0; k < cols; k++) {
                Vector2 position = new Vector2((k * cellSize.x) + gridOffset.x,
                    (j * cellSize.y) + gridOffset.y);
                GameObject tileobject = Instantiate(spriteHolder,
                    position, Quaternion.identity);
                // InputController parses this name and finds tiles by it, so the format must stay
                // "row-col".
                var cellname = j + "-" + k;// row and column coordinates
                tileobject.name = cellname;
                // Integer Range excludes 26, so indices 0 to 25 cover chars.
                tileselector = Random.Range(0, 26);

                var pos = tileobject.transform.position;
                GameObject the3dcube = Instantiate(tileprefab, new Vector3(pos.x, pos.y, pos.z-1), Quaternion.identity);
                the3dcube.transform.parent = tileobject.transform;
                var rand = chars[tileselector];
                var lower = rand.ToString();
                var upper = lower.ToUpper();
                the3dcube.GetComponent<TextMesh>().text = upper;

            }
        }

        
        string[] thewords; // wordpool
        // Words are separated by semicolons, and wordlistsize is the full pool count.
        thewords=  wordpool.text.Split(';');
        wordlistsize = thewords.Length;
        int totalwords = 12; // total words.
        string[] addthewords = new string[totalwords];


        // pull the words into the list to be dealt with
        for (int i = 0; i < addthewords.Length; i++) {

           // Draws 12 distinct indices. A repeat undoes i and retries, so the pool needs at least
           // 12 entries or this never ends.
           var random = Random.Range(0, thewords.Length);
            if (!wordblacklist.Contains(random)) {
                addthewords[i] = thewords[random];
                wordblacklist.Add(random);
            }
            else
            {
                i--;

            }
            
        }
        

        for (int i = 0; i < addthewords.Length; i++) {
            // Gives 0 to 6 here. Direction 7 is reached only through the fit checks below or the
            // retry.
            var rand = Random.Range(0, 7); //  direction to orient the word
            string findWord = "Word" + i;
            // Plates Word0 to Word11 must exist under these names. InputController's Start renames
            // them, so this must run first.
            GameObject thePlate = GameObject.Find(findWord);
            thePlate.GetComponent<TextMesh>().text = addthewords[i].ToUpper();
            wordplatelist.Add(addthewords[i]);

            // Always true right after Add, so WordCount ends at 12.
            if (wordplatelist.Contains(addthewords[i]))
            {
                WordCount += 1;
                Debug.Log(WordCount + "Until you win!");
            }

            char[] chars = addthewords[i].ToCharArray();

            // start checking free space. If one direction won't work, go to random val
            int rand1 = Random.Range(0, 13);
            int rand2 = Random.Range(0, 13);
            // Pulls the start back so the last index is at most 12: a length-5 word at 10 moves to
            // 8. These bounds assume 13 cells per side, whatever rows and cols say.
            if (rand1 + chars.Length > 13) {
                int a = rand1 + chars.Length - 13;
                rand = 6; // up
                rand1 -= a;
            }
            if (rand2 + chars.Length>13) {
                int b = rand2 + chars.Length - 13;
                rand2 -= b;
                
            }
            // A length-5 word at 2 moves to 5, so a backward walk stays at or above 0.
            if (rand1 - chars.Length < 0) {
                int c = chars.Length - rand1;
                rand = 7; // left, back to the edge
                rand1 += c;
            }
            if (rand2 - chars.Length < 0) {
                int d = chars.Length - rand2;
                rand2 += d;
                
            }

            bool start = true;
            int blacked = 0;
            
            for (int j = 0; j < chars.Length; j++) {
                
                
                
                /// this part wil deal with the first letter of the next word found!
                int xval = rand1;
                int yval = rand2;
                string xyval = rand1 + "-" + rand2;
                tiletofind = GameObject.Find(xyval);
                GameObject tiler = tiletofind;


                if (start) {

                    

                    // Walks the word's length from the candidate start. Any missing or taken cell
                    // picks a new random start and restarts the count. It exits after exactly
                    // chars.Length free cells and has no try limit.
                    int whilerun = 0;
                    while (whilerun < chars.Length) { // making sure this entire word fits by coming up with entirely new permutations if one of them doesn't
                        
                        if (tiler == null || blacklist.Contains(tiler)) { // off the grid or taken
                            xval = Random.Range(0, 13);
                            yval = Random.Range(0, 13);
                            if (xval + chars.Length > 15) { // if end goes out of bounds with x vals , check up
                                rand = 7;


                            }
                            if (yval + chars.Length > 15) { // check left
                                rand = 6;



                            }

                            if (xval - chars.Length < 0) { // if end goes out of bounds with negative x vals, check left 
                                rand = 4;


                            }
                            if (yval - chars.Length < 0) {// if end goes out of bounds with negative y vals, check right
                                rand = 5;


                            }

                            if (yval - chars.Length < 0 && xval - chars.Length < 0)
                            {// if end goes out of bounds with negative x and y, check both 
                                rand = 0;
                            }

                            if (yval - chars.Length > 15 && xval + chars.Length > 15)
                            {// if end goes out of bounds with positive x and y, check both 
                                rand = 3;
                            }
                            if (xval - chars.Length < 0 && yval - chars.Length > 15)
                            {// if end goes out of bounds with negative x and positive y, check both 
                                rand = 2;
                            }
                            if (xval - chars.Length > 15 && yval - chars.Length < 0)
                            {// if end goes out of bounds with positive x and negative y, check both 
                                rand = 1;
                            }
                            checkingcoord = xval + "-" + yval;
                            rand1 = xval;
                            rand2 = yval;
                            xyval = rand1 + "-" + rand2;
                            tiletofind = GameObject.Find(checkingcoord);
                            tiler = tiletofind;
                            whilerun = 0;
                            blacked++;

                            if (blacked==3) // reset the counter, it will loop until chars fit
                            {
                                blacked = 0;
                                rand = Random.Range(0, 8); // every third try any direction, so a free line is found
                            }

                        }
                        else {
                            
                            // This step table must match the one below, so the cells written are
                            // the cells checked.
                            if (rand == 0) {
                                xval++;
                                yval++;
                            }

                            if (rand == 1) {
                                xval--;
                                yval++;
                            }
                            if (rand == 2) {
                                xval++;
                                yval--;
                            }
                            if (rand == 3) {
                                xval--;
                                yval--;
                            }
                            if (rand == 4) {
                                xval++;

                            }
                            if (rand == 5) {
                                yval++;

                            }
                            if (rand == 6) {
                                yval--;

                            }
                            if (rand == 7) {
                                xval--;

                            }
                            var xyvalo = xval + "-" + yval;
                            tiler = GameObject.Find(xyvalo);
                            whilerun += 1;
                            

                        }
                    }

                    start = false;

                }



                // Words never share a cell, even on a matching letter, because every written tile
                // is blacklisted.
                if (erased == false) {



                    /// this part deals with adding words and making sure the tile isn't black listed from other words
                    var tile0 = tiletofind.GetComponentInChildren<TextMesh>();
                    var chr = chars[j].ToString();
                    var upper = chr.ToUpper();
                    tile0.text = upper;// whichever word has this random letter, make its word on the board 
                    Debug.Log(tile0.text + xyval); // this provides the letter with its coordinates
                    blacklist.Add(tiletofind); // add letter to blacklist so that they can't overlap afterwards
                    blacked = 0;

                }
                if (rand == 0) {
                    rand1++;
                    rand2++;
                }

                if (rand == 1) {
                    rand1--;
                    rand2++;
                }

                if (rand == 2) {
                    rand1++;
                    rand2--;
                }

                if (rand == 3) {
                    rand1--;
                    rand2--;
                }

                if (rand == 4) {
                    rand1++;
                }

                if (rand == 5) {
                    rand2++;
                }

                if (rand == 6) {
                    rand2--;
                }

                if (rand == 7) {
                    rand1--;
                }
                start = false;





            }


        }

              
    }

    /// <summary>
    /// Fires only if this object has a collider. InputController also sets this flag.
    /// </summary>
    public void OnMouseDown() {

        justclicked = true;

    }

    public void OnMouseUp() {

        justclicked = false;

    }
   


}
