/*
 * Turns a press-drag-release across letter cubes into a word guess checked against the word
 * plates. OnMouseDown parses the pressed cell's "row-col" name as the start, picks a random
 * material and marks the cell; while grid.justclicked is set, OnMouseEnter parses the hovered cell
 * as the end, redraws an end marker and a line, and SelectWord reads the letters along the path
 * into wordarray. OnMouseUp joins them through SubmitWord and raises the static mouseup flag. The
 * next Update to see it matches the word forwards or backwards, striking through a found plate and
 * keeping its markers, or deleting them on a miss.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

public class InputController : MonoBehaviour {

    /// <summary>
    /// Update sets this when the submitted word matches a plate; OnMouseUp clears it just after
    /// submitting, before that Update runs.
    /// </summary>
    public static bool wordfound = false;

    /// <summary>
    /// Filled once in Start and shrunk by Update as words are found; entries are the plate texts as
    /// shown, which grid writes in upper case.
    /// </summary>
    public static List<string> wordplatelist = new List<string>(); // the plates' words, for every letter cube
    /// <summary>
    /// Per cube: the pressed cube adds its start cell, a hovered cube replaces its own list with
    /// the end cell, and release clears it.
    /// </summary>
    public List<string> tilecoordname;

    public List<string> leavehl;

    public List<GameObject> plateList;

    /// <summary>
    /// Static, so the cube entered during a drag draws with the material the pressed cube chose.
    /// </summary>
    public static Material linematerial; // this is used for the line renderer besides the highlighter 
    public int materialselector; // selctor for the line & highlight. 
    public List<Material> materiallist = new List<Material>(); // list containing pink,yellow,green,purple,blue. 

    public Material HLerPink; // loading highlighter materials
    public Material HLerYellow;
    public Material HLerGreen;
    public Material HLerPurple;

    public Material HLerBlue;
    public float linewidth = 1.5f;
    public static Vector3 linestartpoint;// used to draw the line

    public GameObject highlighter; // highlighter variable object.
    /// <summary>
    /// Set in Start to a value from 0 to 3, because integer Random.Range excludes the upper bound.
    /// </summary>
    public static int highlighterselector;

    /// <summary>
    /// A field initializer copies grid.justclicked once, when the component is created; later
    /// changes to the static do not reach this field.
    /// </summary>
    public bool justclicked = grid.justclicked;

    public int win;

    public int wordstartrow;
    public int wordstartrowtwo;
    public int wordstartcol;
    public int wordstartcoltwo;
    /// <summary>
    /// Characters of the pressed cell's name, e.g. "12-3", which FindWordStart parses.
    /// </summary>
    public char[] wordstartcoord;
    public char[] wordendcoord;

    public string finalwordrow; // start coord strings
    public string finalwordcol;
    public int wordendrow;
    public int wordendrowtwo;
    public int wordendcol;
    public int wordendcoltwo;

    public string finalwordendrow; // end coord strings
    public string finalwordendcol;
    public static int truewordendrow; // references are made to these coordinates of the word ending stem
    public static int truewordendcol;// this is to select the word corectly if the input is far
    /// <summary>
    /// Start and end statics are written by different cube instances, the pressed one and the
    /// hovered one, and SelectWord combines them.
    /// </summary>
    public static int truewordstartrow;
    public static int truewordstartcol;// references are made to these coordinates of the word starting stem


    /// <summary>
    /// Inclusive index runs built by SelectWord, one per direction; up and right ascend, down and
    /// left descend.
    /// </summary>
    public static int[] rowcheckup;
    public static int[] rowcheckdown;
    public static int[] rowcheckleft;
    public static int[] rowcheckright;

    /// <summary>
    /// Letters of the current selection in path order: a press sets it to one letter, each hover
    /// rebuilds it, and SubmitWord joins it.
    /// </summary>
    public static string[] wordarray;
    public static string lettertoarray;
    public static string selectedword;

    /// <summary>
    /// OnMouseUp raises this flag, and the first cube whose Update sees it checks the word and
    /// lowers it, so the check runs once per release.
    /// </summary>
    public static bool mouseup;

    public string rowcheckvert;
    public string rowcheckhor;

    public static string[] rowlettercoord;
    public int rowchecklength;
    /// <summary>
    /// Update builds this by appending the selected letters back to front; it is nulled on release
    /// so each check starts fresh.
    /// </summary>
    public static string reverseword;

    public Font strikethrough;// font with strikethrough
    public Material strikethroughmat;

    void Start() {

        
        // Resources.Load returns null when no font exists at this path under a Resources folder.
        strikethrough = Resources.Load<Font>("fonts/BPtypewriteStrikethrough");

        // These are appended to whatever the serialized list already holds; OnMouseDown draws a
        // random index across the whole list.
        materiallist.Add(HLerPink);// add HL to the materiallist.
        materiallist.Add(HLerYellow);
        materiallist.Add(HLerGreen);
        materiallist.Add(HLerPurple);
        materiallist.Add(HLerBlue);



        // grid.wordlistsize counts the entries in grid's word pool, so indexes with no Word object
        // fail the null check and are skipped. Each plate that is found gets renamed to its own
        // text, which lets Update find it by the word itself. Once renamed, later cubes' Start no
        // longer finds it as "Word"+i, so the static list is filled by the first cube whose Start
        // runs.
        for (int i = 0; i < grid.wordlistsize; i++) {

            string wordString = "Word" + i;
            GameObject worda = GameObject.Find(wordString);

            if (worda != null) {

                string word = worda.GetComponent<TextMesh>().text;//get text component
                worda.name= word;
                wordplatelist.Add(word);
            }

        }
        
        highlighterselector = UnityEngine.Random.Range(0, 4);

    }

    // Update is called once per frame
    void Update() {

       
        // mouseup is static, so this block runs in the Update of whichever cube sees it first, not
        // necessarily the cube that was pressed.
        if (mouseup) { //select the word when you mouseup 
            
            grid.currentWord = selectedword;

            // Reverse copy: for "TAC" the loop appends C, A and T to give "CAT"; reverseword
            // starts null, and string concatenation treats null as empty.
            var charArray = selectedword.ToCharArray();
            var r = charArray.Length;
            for (int i = 0; i < charArray.Length; i++) {

                r -= 1;
                reverseword += charArray[r].ToString();
            }


            // A drag can run either way along a word; when only the reversed form is on a plate,
            // currentWord switches to that form so the plate lookup finds it.
            if (wordplatelist.Contains(grid.currentWord)||wordplatelist.Contains(reverseword)) {

                if (!wordplatelist.Contains(grid.currentWord)) {
                    grid.currentWord = reverseword;
                }

                
                // Start renamed each plate to its text, so the word is the object name.
                var word = GameObject.Find(grid.currentWord); // make the desired word highlighted
                Renderer wordrend = word.GetComponent<MeshRenderer>();
                TextMesh words = word.GetComponent<TextMesh>();

                leavehl.Add(grid.currentWord);

                

                // The strikethrough font and material mark the plate as found.
                words.font = strikethrough;
                wordrend.material = strikethroughmat;

                word = null;
                words = null;
                grid.justclicked = false; // set the boolean to false
                wordfound = true;
            }

            // A miss deletes every object still tagged Highlighter or OriginHighlighter, which
            // includes the line and the start marker.
            if (!wordfound) // if no word found remove the highlighters with tags
            {


                GameObject[] hl;
                GameObject[] sp = GameObject.FindGameObjectsWithTag("OriginHighlighter");
                hl = GameObject.FindGameObjectsWithTag("Highlighter");
                foreach (GameObject highs in hl) {
                    DestroyObject(highs);
                }
                foreach (GameObject spans in sp) {
                    DestroyObject(spans);
                }
                tilecoordname.Clear();



            }
            // On a hit the markers stay but lose their tags, so neither the cleanup in the next
            // drag's OnMouseEnter nor a later miss can delete them.
            if (wordfound) {


                // Removing the word from the list stops the same word from counting twice;
                // winconditions shows the level-complete panel once WordCount reaches zero.
                grid.WordCount--;
                wordplatelist.Remove(grid.currentWord);

                GameObject[] hl;
                GameObject[] sp = GameObject.FindGameObjectsWithTag("OriginHighlighter");
                hl = GameObject.FindGameObjectsWithTag("Highlighter");
                foreach (GameObject highs in hl) {
                    highs.tag = "Untagged"; // never update highlighters again
                }
                foreach (GameObject spans in sp) {
                    spans.tag = "Untagged";
                }
            }

            // Lowered so the Update of other cubes skips this block in the same frame.
            mouseup = false;



        }
        



    }

    /// <summary>
    /// Runs on the cube the pointer moves onto; during a drag that cube becomes the word end, and
    /// the preview is redrawn from scratch.
    /// </summary>
    void OnMouseEnter() {



        var pieces = gameObject;
        string stringname= pieces.transform.parent.name;

        if (grid.justclicked) {

            
            wordendcoord = pieces.transform.parent.name.ToCharArray();
            FindWordEnd();

            
            GameObject[] left;
            left = GameObject.FindGameObjectsWithTag("Highlighter");
            // Removes the previous line and any Highlighter-tagged marker so only one preview
            // exists; the start marker has a different tag and stays.
            foreach (GameObject Lefty in left) DestroyObject(Lefty);

            var position = pieces.transform.position;
            // The marker is offset one unit on z from the cube; grid places each cube at its
            // tile's z minus 1, so the marker lands at the tile's depth.
            var vector = new Vector3(position.x, position.y, position.z + 1);
            var highlight = Instantiate(highlighter, vector, Quaternion.identity);

            highlight.GetComponent<Renderer>().material = linematerial;
            highlight.transform.parent = pieces.transform;

            tilecoordname.Clear();
            tilecoordname.Add(stringname);

            Vector3 lineendpoint = position;

            // Each hover creates a new object for the LineRenderer; the Highlighter tag lets the
            // next hover or a miss delete it.
            var l = new GameObject();
            l.tag = "Highlighter";
            var line = l.AddComponent<LineRenderer>();
            line.material = linematerial;
            line.SetPositions(new[] { linestartpoint, lineendpoint});
            line.startWidth = linewidth;
            line.endWidth = linewidth;





            // Runs after FindWordEnd so that both the end statics and the start statics set on
            // press are current.
            SelectWord();


        }



        



    }

    /// <summary>
    /// Starts a selection on the pressed cube and records its cell, position and colour in statics
    /// that hovered cubes read.
    /// </summary>
    void OnMouseDown() {

        mouseup = false;
        // Setting grid.justclicked here is what lets OnMouseEnter on other cubes draw the preview.
        grid.justclicked = true;

        var pieces = gameObject;

        wordstartcoord = pieces.transform.parent.name.ToCharArray();
        FindWordStart();
        wordarray = new[] { pieces.GetComponent<TextMesh>().text }; // a press alone selects its own letter


        linestartpoint = pieces.transform.position; // the vector position of the line from here

        string stringname = pieces.transform.parent.name;


        materialselector = UnityEngine.Random.Range(0, materiallist.Count); // based on the counter of the list, randomize next highlighter
        linematerial = materiallist[materialselector];


        // grid.justclicked was set just above, so this block runs on every press.
        if (grid.justclicked) {

            var position = pieces.transform.position;
            var vector = new Vector3(position.x, position.y, position.z + 1);
            var highlight = Instantiate(highlighter, vector, Quaternion.identity);

            highlight.GetComponent<Renderer>().material = linematerial;
            highlight.transform.parent = pieces.transform;

            // This separate tag keeps the start marker safe from OnMouseEnter's Highlighter
            // cleanup; only a miss in Update removes it.
            highlight.tag = "OriginHighlighter";
            tilecoordname.Add(stringname);
        }


    }
    /// <summary>
    /// Unity sends OnMouseUp to the cube that received OnMouseDown, even if the button is released
    /// over another cube. selectedword is nulled before SubmitWord appends to it, and the flags and
    /// currentWord are reset afterwards, so Update rebuilds currentWord from selectedword.
    /// </summary>
    void OnMouseUp() {

        selectedword = null;
        reverseword = null;
        mouseup = true;
        SubmitWord();
        wordfound = false;
        grid.justclicked = false;
        grid.currentWord = null;
        tilecoordname.Clear();

    }
    /// <summary>
    /// Parses grid's "row-col" cell name, where each part has one or two digits, into
    /// truewordstartrow and truewordstartcol. "12-3" gives row 12 and, since the length is 4, a
    /// one-digit column 3 at index 3; "4-10" gives row 4 and a column built from indexes 2 and 3,
    /// which is 10.
    /// </summary>
    public void FindWordStart() {


        wordstartrow = (int)char.GetNumericValue(wordstartcoord[0]); // first digit check

        if (char.IsDigit(wordstartcoord[1])) // double digit
        {

            wordstartrowtwo = (int)char.GetNumericValue(wordstartcoord[1]);
            // An int plus a string concatenates, so 1 + "2" gives "12", not 3.
            finalwordrow = wordstartrow + wordstartrowtwo.ToString();


        }
        else
        {
            finalwordrow = wordstartrow.ToString();

        }

        // A two-digit row moves the dash to index 2 and the column to index 3; a name of length 5
        // then has a two-digit column.
        if (finalwordrow.Length == 2) {
            wordstartcol = (int)char.GetNumericValue(wordstartcoord[3]);

            if (wordstartcoord.Length == 5) {

                wordstartcoltwo = (int)char.GetNumericValue(wordstartcoord[4]);
                finalwordcol = wordstartcol + wordstartcoltwo.ToString();
            }

            else {
                finalwordcol = wordstartcol.ToString();

            }


        }

        if (finalwordrow.Length == 1) {
            wordstartcol = (int)char.GetNumericValue(wordstartcoord[2]);
            finalwordcol = wordstartcol.ToString();

            if (wordstartcoord.Length == 4) {

                wordstartcoltwo = (int)char.GetNumericValue(wordstartcoord[3]);
                finalwordcol = wordstartcol + wordstartcoltwo.ToString();
            }
        }


        truewordstartrow = int.Parse(finalwordrow);
        truewordstartcol = int.Parse(finalwordcol);

       

    }
    /// <summary>
    /// Same parsing as FindWordStart, applied to the hovered cell's name and stored in the static
    /// end coordinates.
    /// </summary>
    public void FindWordEnd() {


        wordendrow = (int)char.GetNumericValue(wordendcoord[0]); // first digit check

        if (char.IsDigit(wordendcoord[1])) // double digit
        {

            wordendrowtwo = (int)char.GetNumericValue(wordendcoord[1]);
            finalwordendrow = wordendrow + wordendrowtwo.ToString();


        }
        else {
            finalwordendrow = wordendrow.ToString();

        }

        if (finalwordendrow.Length == 2) {
            wordendcol = (int)char.GetNumericValue(wordendcoord[3]);

            if (wordendcoord.Length == 5) {

                wordendcoltwo = (int)char.GetNumericValue(wordendcoord[4]);
                finalwordendcol = wordendcol + wordendcoltwo.ToString();
            }

            else {
                finalwordendcol = wordendcol.ToString();

            }


        }

        if (finalwordendrow.Length == 1) {
            wordendcol = (int)char.GetNumericValue(wordendcoord[2]);
            finalwordendcol = wordendcol.ToString();

            if (wordendcoord.Length == 4) {

                wordendcoltwo = (int)char.GetNumericValue(wordendcoord[3]);
                finalwordendcol = wordendcol + wordendcoltwo.ToString();
            }
        }
        

        truewordendrow = int.Parse(finalwordendrow);
        truewordendcol = int.Parse(finalwordendcol);
        
    }


    /// <summary>
    /// Builds inclusive row and column runs from start to end, then reads the letter at each cell
    /// of the horizontal, vertical or diagonal path into wordarray.
    /// </summary>
    public void SelectWord() {
        // When start and end are the same cell, no direction flag is set and the length stays 1.
        rowchecklength = 1;
        bool checkup = false;
        bool checkdown = false;
        bool checkleft = false;
        bool checkright = false;

        if (truewordstartrow < truewordendrow)
        {
            checkup = true;
            // rowdup is negative, so rowup equals end - start + 1; start 2 and end 5 give rowdup
            // -4, rowup 4, and entries 2, 3, 4, 5.
            int rowdup = truewordstartrow - truewordendrow - 1;  //check the distance vertical
            int rowup = rowdup * -1;
            rowcheckup = new int[rowup];
            rowchecklength = rowcheckup.Length;
            int startrow = truewordstartrow;
            // The inner for fills the whole run in one pass and leaves startrow at end + 1, so the
            // while body runs once.
            while (startrow < truewordendrow) {
                for (int i = 0; i < rowup; i++) {
                    rowcheckup[i] = startrow;
                    startrow++;
                }
            }


        }

        if (truewordstartrow > truewordendrow) {
            checkdown = true;
            // Start 7 and end 4 give 4 entries: 7, 6, 5, 4.
            int rowdown = truewordstartrow - truewordendrow + 1;  //check the distance vertical
            rowcheckdown = new int[rowdown];
            rowchecklength = rowcheckdown.Length;
            int startrow = truewordstartrow;
            while (startrow > truewordendrow) {
                for (int i = 0; i < rowdown; i++) {
                    rowcheckdown[i] = startrow;
                    startrow--;
                }
            }
            checkdown = true;


        }

        if (truewordstartcol < truewordendcol) // start is smaller
        {

            checkright = true;
            int coldright = truewordstartcol - truewordendcol - 1;  //check the distance horizontal
            int colright = coldright * -1;
            rowcheckright = new int[colright];
            // The column branches run after the row branches, so on a diagonal rowchecklength ends
            // up as the column span.
            rowchecklength = rowcheckright.Length;
            int startcol = truewordstartcol;
            while (startcol < truewordendcol) {
                for (int i = 0; i < colright; i++) {
                    rowcheckright[i] = startcol;
                    startcol++;
                }
            }


        }

        if (truewordstartcol > truewordendcol)  // start is greater
        {

            checkleft = true;
            int colleft = truewordstartcol - truewordendcol + 1;  //check the distance horizontal
            rowcheckleft = new int[colleft];
            rowchecklength = rowcheckleft.Length;
            int startcol = truewordstartcol;
            while (startcol > truewordendcol) {
                for (int i = 0; i < colleft; i++) {
                    rowcheckleft[i] = startcol;
                    startcol--;
                }
            }


        }
        // A fresh array on each hover; cells that are not found leave null entries, which the
        // concatenation in SubmitWord adds as nothing.
        wordarray = new string[rowchecklength];

        for (int i = 0; i < rowchecklength; i++) {

            if (checkup) {

                // The row run is read only when its length equals rowchecklength; otherwise
                // rowcheckvert keeps the value it already had.
                if (rowchecklength == rowcheckup.Length) {
                    rowcheckvert = rowcheckup[i].ToString();
                }



                // A purely vertical drag has no column run, so the shared column comes from the
                // end cell.
                if (!checkleft && !checkright) { rowcheckhor = truewordendcol.ToString(); }





            }

            if (checkdown) {

                if (rowchecklength == rowcheckdown.Length) {
                    rowcheckvert = rowcheckdown[i].ToString();
                }



                if (!checkleft && !checkright) { rowcheckhor = truewordendcol.ToString(); }




            }

            if (checkleft) {

                if (rowchecklength == rowcheckleft.Length) {
                    rowcheckhor = rowcheckleft[i].ToString();
                }

                // A purely horizontal drag takes its shared row from the end cell.
                if (!checkdown && !checkup) { rowcheckvert = truewordendrow.ToString(); }




            }

            if (checkright) {

                if (rowchecklength == rowcheckright.Length) {
                    rowcheckhor = rowcheckright[i].ToString();
                }

                if (!checkdown && !checkup) { rowcheckvert = truewordendrow.ToString(); }



            }

            
            // Recreated on each pass, so only entry i is set, and it is read straight away.
            rowlettercoord = new string[rowchecklength];

            
            // Rebuilds grid's cell name, e.g. rowcheckvert "3" and rowcheckhor "10" give "3-10".
            rowlettercoord[i] = rowcheckvert + "-" + rowcheckhor;


            var whatWordItIs = GameObject.Find(rowlettercoord[i]);

            if (whatWordItIs != null) {
                
                // The named object is the tile; its letter is on the child cube's TextMesh.
                var letterOf = whatWordItIs.GetComponentInChildren<TextMesh>().text; // get the string of the object
                wordarray[i] = letterOf;



            }

        }



    }
    public void SubmitWord() // contains array of letters to the word selected .... 
    {
        // Appends to selectedword, which OnMouseUp nulls first; null entries add nothing, so an
        // all-null array yields an empty string.
        for (int i = 0; i < wordarray.Length; i++) {
            selectedword += wordarray[i];
        }


        // OnMouseUp nulls currentWord right after this returns, and Update sets it again from
        // selectedword.
        grid.currentWord = selectedword;

    }

}
