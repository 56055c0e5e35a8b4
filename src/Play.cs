/*
 * Plays one game of a 2x2x2, 3x3x3 or 4x4x4 Rubik cube. Start builds the surface pieces from a
 * template object, then restores a saved state from a text file or queues 20 random layer turns. A
 * floor drag spins the whole cube, while a swipe on the cube previews and then commits a quarter
 * turn of one layer. A committed turn is animated over several frames under a helper parent, after
 * which the CubeObj and CubeColor grids are permuted, the undo history is updated and the next
 * shuffle move is queued. Once shuffled, a solved cube leads to fireworks and the Result scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// Static fields carry state between scenes and into the next launch through the save file;
/// instance fields hold this scene's pieces, turn animation, touch tracking and undo history.
/// </summary>
public class Play : MonoBehaviour {

    // Static variables
    public static float ScoreTime;                                      // Game play time
    /// <summary>
    /// Set true by WriteRubikCubeFile only after a full save, and false once the cube is solved or
    /// time runs out; Start resumes from the file only when this and DoReadRubikCubeFile are both
    /// true.
    /// </summary>
    public static bool IsRubikCubeFileExist;                            // Is Rubik cube status file exist ?
    /// <summary>
    /// Selects the cube size in CreateRubikCube and the firework area in DispFirework; only
    /// "2x2x2", "3x3x3" and "4x4x4" are handled there.
    /// </summary>
    public static string GameKind = "3x3x3";                            // Game kind
    /// <summary>
    /// Size that belongs to the save file: a new game copies GameKind here, and a resumed game
    /// copies it back into GameKind before building, so the grid has as many surface pieces as the
    /// file has color lines.
    /// </summary>
    public static string GameKindFile = "3x3x3";                        // Game kind in the file
    /// <summary>
    /// Built in Start under Application.persistentDataPath; written when the scene is left
    /// unsolved, and deleted by the Back and Strategy buttons once the cube is solved.
    /// </summary>
    public static string RubikCubeFile;                                 // File path of save Rubik cube status
    /// <summary>
    /// Second gate for resuming in Start; this class only reads it.
    /// </summary>
    public static bool DoReadRubikCubeFile = true;                      // Do read file if out of channel

    // Private variables 1
    private int MaxShuffle = 20;                                        // Maximum shuttle
    /// <summary>
    /// Seconds of play loaded from the save file; Start subtracts it from Time.time so the clock
    /// continues from the saved value, and it is 0 for a new game.
    /// </summary>
    private float initScoreTime;                                        // Initial value of score time
    /// <summary>
    /// False while shuffle moves play; while false, Update skips the solve test and the clock, no
    /// turn sound plays, and SetNextShuffle keeps queuing moves.
    /// </summary>
    private bool isShuffleComplete;                                     // Is shuffle complete ?
    /// <summary>
    /// ShuffleDirection, ShuffleIndex and ShuffleRotationSteps are parallel arrays of MaxShuffle
    /// entries holding the axis (1 to 3), the layer index and the frame count of each shuffle turn.
    /// </summary>
    private int[] ShuffleDirection;                                     // Direction of shuffle
    private int[] ShuffleIndex;                                         // Index of shuffle
    private int[] ShuffleRotationSteps;                                 // Cube rotation steps
    /// <summary>
    /// Index of the next shuffle move to queue; the shuffle ends when it reaches MaxShuffle.
    /// </summary>
    private int ShuffleCounter;                                         // Counter for shuffle
    /// <summary>
    /// UndoDirection, UndoIndex and UndoAngle are parallel lists of player turns, each holding the
    /// axis, the layer and the angle that reverses the turn; entries below indexUndo are applied,
    /// and those from indexUndo on can be redone.
    /// </summary>
    private List<int> UndoDirection = new List<int>();                  // Direction list for undo function
    private List<int> UndoIndex = new List<int>();                      // Index list for undo function
    private List<float> UndoAngle = new List<float>();                  // Cube rotation angle list for undo function 
    /// <summary>
    /// Number of history entries currently applied; Undo lowers it before replaying an entry, and
    /// Redo raises it after replaying one.
    /// </summary>
    private int indexUndo;                                              // Index of undo
    /// <summary>
    /// History cap; SetUndoList drops the oldest entry when a 31st is appended.
    /// </summary>
    private int MaxUndo = 30;                                           // Maximum undo
    /// <summary>
    /// Set when a swipe commits a turn, so SetUndoList records that turn and then clears it;
    /// shuffle, undo and redo turns leave it false and are not recorded.
    /// </summary>
    private bool isPlayRotation;                                        // Is play rotation for undo ?
    /// <summary>
    /// Set by CheckFace on a solved cube; it stops new turns and swipes and the clock, and switches
    /// Update to the fireworks sequence.
    /// </summary>
    private bool isGameOver;                                            // Is game over ?
    /// <summary>
    /// Time of the last firework burst; Update waits more than 0.4 s after it before the next
    /// burst.
    /// </summary>
    private float timeGameOver;                                         // Game operation time
    /// <summary>
    /// Bursts shown so far; CheckFace shows the first and sets this to 1, so with a maximum of 5
    /// Update adds four more, then loads Result.
    /// </summary>
    private int intFireworksCounter;                                    // Counter for fireworks
    private int maxFireworksCounter = 5;                                // Maximum fireworks
    /// <summary>
    /// Edge length of the cube (2, 3 or 4), set in CreateRubikCube; it sizes every grid and bounds
    /// every loop in this class.
    /// </summary>
    private int MaxArr;                                                 // Maximum array

    // Private variables 2
    private float startTime;                                            // Start time of game play
    private GameObject TitleTextObj;                                    // Title text object
    private GameObject LevelTextObj;                                    // Level text object
    private Text TitleText;                                             // Title
    private Text LevelText;                                             // Level
    private Text TimeText;                                              // Time
    /// <summary>
    /// Banner shown behind SuccessText for both the shuffling notice and the solved message.
    /// </summary>
    private Image SuccessImage;                                         // Object of image
    private Text SuccessText;                                           // Success message
    private Button BackButton;                                          // Back to start scene
    private Button StrategyButton;                                      // Strategy button
    private Button UndoButton;                                          // Button for undo function
    private Button RedoButton;                                          // Button for redo function
    private GameObject CanvasObj;                                       // Objectof canvas
    /// <summary>
    /// Parent of all pieces; its local frame defines the axes used by CubeObj, CubeColor and the
    /// swipe hit points.
    /// </summary>
    private GameObject RubikCube;                                       // Objectof Rubik cube
    /// <summary>
    /// Colors per piece, indexed like CubeObj, with three slots: 0 for the sticker facing along
    /// local x (red -1 or orange 1), 1 along local y (blue -2 or green 2), 2 along local z (white
    /// -3 or yellow 3); 0 means no sticker on that axis.
    /// </summary>
    private int[,,,] CubeColor;                                         // Cube color
    /// <summary>
    /// Template piece from the scene; it becomes the piece at [0,0,0] and is cloned for all other
    /// surface cells.
    /// </summary>
    private GameObject OriginalCube;                                    // First cube
    /// <summary>
    /// Pieces by grid cell: first index along local x, second along local y, third along local z;
    /// interior cells stay null, so every loop over it tests for the boundary.
    /// </summary>
    private GameObject[,,] CubeObj;                                     // Cube objescts
    /// <summary>
    /// Temporary parent of the layer being turned; rotating it turns every piece of that layer
    /// together.
    /// </summary>
    private GameObject RotateCube;                                      // Objectof rotation cube
    /// <summary>
    /// 0 when idle, otherwise 1, 2 or 3 for the local x, y or z axis of the layer being turned or
    /// previewed; swipes, undo and redo only start while it is 0.
    /// </summary>
    private int intRoteteDirection;                                     // Rotation directions
    /// <summary>
    /// Signed angle still to apply; its sign picks which grid permutation RotateCuveSlowly applies
    /// when the turn completes, and which angle goes into the history.
    /// </summary>
    private float RotateCubeAngle;                                      // Ratation cube angle
    /// <summary>
    /// Angle the drag preview already shows, so a committed turn only adds what is left up to plus
    /// or minus 90.
    /// </summary>
    private float CurrentCubeAngle;                                     // Current cube angle
    /// <summary>
    /// True while RotateCuveSlowly should animate a committed turn; false during a drag preview and
    /// after a turn completes.
    /// </summary>
    private bool DoRotateCube;                                          // Can do cube rotattion ?
    /// <summary>
    /// iRotate, jRotate and kRotate hold the layer index on the x, y and z axis for the current
    /// turn; only the one matching intRoteteDirection is used.
    /// </summary>
    private int iRotate;                                                // Different value of iRotate for rotation
    private int jRotate;                                                // Different value of jRotate for rotation
    private int kRotate;                                                // Different value of kRotate for rotation
    /// <summary>
    /// A turn applies RotateCubeAngle / MaxRotationStep per frame while intRotationStep counts up;
    /// CheckFace and SetNextShuffle only act once intRotationStep has reached MaxRotationStep.
    /// </summary>
    private int intRotationStep;                                        // Rotation step
    private int MaxRotationStep = 5;                                    // Maximum rotation step
    /// <summary>
    /// Distance between neighbouring piece centres in RubikCube local units; used both to place
    /// pieces and to map a touch point to a layer index.
    /// </summary>
    private float fltCubeSpace = 2.2f;                                  // Cube space
    /// <summary>
    /// 1, 2 or 3: the local axis the touched face points along, taken from the largest coordinate
    /// of the touch point.
    /// </summary>
    private int faceTouch;                                              // Face touch
    private GameObject floorObj;                                        // Object of floor
    /// <summary>
    /// Swipe mode: the touch began on the cube while no turn was running and the cube was unsolved.
    /// </summary>
    private bool isSwipeRotate;                                         // Is swipe the rotataton ?
    /// <summary>
    /// Drag mode: the touch began on the floor, and moves spin the whole cube.
    /// </summary>
    private bool isCubeRotate;                                          // Is rotate the cube ?
    /// <summary>
    /// Screen pixels a swipe must exceed before it is evaluated; 10 at touch start, then 0 once a
    /// layer is picked so every move updates the preview.
    /// </summary>
    private float minSwipeDist;                                         // Minimum swipe distance
    private Vector2 fingerStartPos = Vector2.zero;                      // Finger start position
    private Vector2 fingerCurrentPos = Vector2.zero;                    // Finger current position
    /// <summary>
    /// Touch start and current points in RubikCube local space, used to find the touched face, the
    /// layer and the drag direction.
    /// </summary>
    private Vector3 fingerStartCubePos = Vector3.zero;                  // Finger start position of cube
    private Vector3 fingerCurrentCubePos = Vector3.zero;                // Finger current position of cube
    /// <summary>
    /// Degrees per local unit of swipe; the scaled cross product must pass 20 to commit, so about
    /// 1.33 units of drag across a face commits a turn.
    /// </summary>
    private float coeffRotateCube = 15f;                                // Coefficient of cube rotation
    /// <summary>
    /// Degrees of whole-cube spin per screen pixel of floor drag.
    /// </summary>
    private float coeffRotation = 0.5f;                                 // Coefficient of rotation
    private Ray ray;                                                    // Ray
    private RaycastHit hit;                                             // Hit point on cube
    private GameObject hitObj;                                          // Hit object
    /// <summary>
    /// World-to-local matrix of RubikCube, refreshed before each use because the cube can be spun
    /// between touches.
    /// </summary>
    private Matrix4x4 matrixRubik;                                      // Local transform matrix of Rubik cube
    private GameObject Firework;                                        // Firework
    private AudioSource SEStart;                                        // SE of GAME START
    private AudioSource SEFirework;                                     // SE of Firework
    /// <summary>
    /// Played when a turn completes after the shuffle, undo and redo turns included.
    /// </summary>
    private AudioSource SERotate;                                       // SE of rotation
    private Button SoundButton;                                         // Buton of sound
    private Button MuteButton;                                          // Button of mute

    // Call when scene  starts
    void Start () {

        // Fixed portrait screen
        Screen.orientation = ScreenOrientation.Portrait;

        // Hide AdMob banner
        if (StartUP.bannerViewTop != null) {
            StartUP.bannerViewTop.Hide();
        }
        if (StartUP.bannerViewBottom != null) {
            StartUP.bannerViewBottom.Hide();
        }

        // Initialize for undo function
        UndoDirection = new List<int>();
        // All three lists restart empty, so ReadRubikCubeFile appends the saved history to empty
        // lists.
        UndoIndex = new List<int>();
        UndoAngle = new List<float>();

        // File path of save Rubik cube status
        RubikCubeFile = Application.persistentDataPath + "/RubikCube.txt";

        // Initialize random value
        UnityEngine.Random.seed = System.Environment.TickCount;

        // Canvas
        CanvasObj = GameObject.Find("Canvas");

        // SE of GAME START
        SEStart = CanvasObj.GetComponent<AudioSource>();
        if (!StartUP.IsMute) {
            SEStart.Play();                        // Play SE
        }

        // Buttons
        BackButton = GameObject.Find("BackButton").GetComponent<Button>();
        StrategyButton = GameObject.Find("StrategyButton").GetComponent<Button>();
        UndoButton = GameObject.Find("UndoButton").GetComponent<Button>();
        RedoButton = GameObject.Find("RedoButton").GetComponent<Button>();
        // Undo and Redo start hidden and disabled; ReadRubikCubeFile or the first recorded swipe
        // turn shows Undo, and a completed undo shows Redo.
        UndoButton.enabled = false;
        UndoButton.GetComponent<Image>().enabled = false;
        RedoButton.enabled = false;
        RedoButton.GetComponent<Image>().enabled = false;
        SoundButton = GameObject.Find("SoundButton").GetComponent<Button>();
        MuteButton = GameObject.Find("MuteButton").GetComponent<Button>();
        // Both handlers only set StartUP.IsMute and swap the visible button, so calling the one
        // that matches the stored flag keeps the flag and shows MuteButton when muted, SoundButton
        // otherwise.
        if (StartUP.IsMute) {
            SoundButton_Clicked();
        } else {
            MuteButton_Clicked();
        }

        // Object of floor
        floorObj = GameObject.Find("Floor");

        // Image and text for success message
        SuccessImage = GameObject.Find("SuccessImage").GetComponent<Image>();
        SuccessText = GameObject.Find("SuccessText").GetComponent<Text>();
        SuccessText.text = string.Empty;
        SuccessImage.enabled = false;

        // Continuous from out of channel
        if (IsRubikCubeFileExist && DoReadRubikCubeFile) {
            // The size must come from the file before building so the grid matches the saved
            // lines; CreateRubikCube(false) leaves every face black and every slot 0, then the
            // file fills the slots and SetCubeFaceColor paints them.
            GameKind = GameKindFile;
            CreateRubikCube(false);
            ReadRubikCubeFile();
            SetCubeFaceColor(CubeColor);
            // No shuffle runs on resume; startTime is moved back so ScoreTime continues, e.g. 42.5
            // s saved at Time.time 3 gives startTime -39.5.
            isShuffleComplete = true;
            startTime = Time.time - initScoreTime;

            // Start a game
        } else {
            // A new game records its size for a later save, builds the solved cube and queues the
            // shuffle; the clock only starts in SetNextShuffle when the last shuffle move ends.
            GameKindFile = GameKind;
            CreateRubikCube(true);
            ShuffleRubikCube();
            initScoreTime = 0f;
        }

        // Set score registration to false
        Result.IsScoreRegistered = false;

        // Text of title and level
        TitleTextObj = GameObject.Find("TitleText");
        TitleText = TitleTextObj.GetComponent<Text>();
        TitleText.text = StartUP.GameTitle;
        LevelTextObj = GameObject.Find("LevelText");
        LevelText = LevelTextObj.GetComponent<Text>();
        LevelText.text = StartUP.GameKindName;

        // Language setting
        if (StartUP.Language == InformationGetter.English) {
            ChangeToEnglish();
        } else {
            ChangeToJapanese();
        }

        // Initialize for game over
        isGameOver = false;

        // Text of play time
        TimeText = GameObject.Find("TimeText").GetComponent<Text>();
        // Fewer decimals as the time grows; from one hour on it switches to hours, minutes and
        // seconds, e.g. 3725 s gives ih 1, im 2, iss 5 and "Time: 1h2m5s".
        if (initScoreTime < 100f) {
            TimeText.text = "Time: " + initScoreTime.ToString("F3") + "s";
        } else if (initScoreTime < 1000f) {
            TimeText.text = "Time: " + initScoreTime.ToString("F2") + "s";
        } else if (initScoreTime < 3600f) {
            TimeText.text = "Time: " + initScoreTime.ToString("F1") + "s";
        } else {
            int ih = (int)initScoreTime / 3600;
            int im = ((int)initScoreTime - 3600 * ih) / 60;
            int iss = (int)initScoreTime - 3600 * ih - 60 * im;
            TimeText.text = "Time: " + ih + "h" + im + "m" + iss.ToString() + "s";
        }

        // SE of fireworks
        Firework = GameObject.Find("Firework");
        SEFirework = Firework.GetComponent<AudioSource>();
        // The turn sound is taken from the AudioSource on the sound button object.
        SERotate = SoundButton.GetComponent<AudioSource>();
    }

    // Call when it has every frame
    void Update () {

        // Any exception in a frame is swallowed, so the rest of that frame's work is skipped
        // without notice.
        try {

            // Back key of Android function
            if (Application.platform == RuntimePlatform.Android) {
                // On Android, Home, Escape or Menu saves an unsolved cube and quits; a solved cube
                // is not saved.
                if (Input.GetKey(KeyCode.Home) | Input.GetKey(KeyCode.Escape) | Input.GetKey(KeyCode.Menu)) {
                    if (!isGameOver) {
                        WriteRubikCubeFile();
                    }
                    Application.Quit();
                    return;
                }
            }

            // Touch management
            TouchManagement();

            // Playing game
            if (!isGameOver) {

                // Execute cuve rotation
                RotateCuveSlowly();

                // Only after the shuffle is completed
                if (isShuffleComplete) {

                    // Check status of Rubik cube
                    CheckFace();
                    
                    // Game play time
                    ScoreTime = Time.time - startTime;

                    // Display play time
                    if (ScoreTime < 100f) {
                        // ScoreTime, computed just above from startTime, is also the value
                        // WriteRubikCubeFile saves; the display uses the same tiers as Start, e.g.
                        // 250.5 s shows "Time: 250.50s".
                        TimeText.text = "Time: " + ScoreTime.ToString("F3") + "s";
                    } else if (ScoreTime < 1000f) {
                        TimeText.text = "Time: " + ScoreTime.ToString("F2") + "s";
                    } else if (ScoreTime < 3600f) {
                        TimeText.text = "Time: " + ScoreTime.ToString("F1") + "s";
                    } else {
                        int ih = (int)ScoreTime / 3600;
                        int im = ((int)ScoreTime - 3600 * ih) / 60;
                        int iss = (int)ScoreTime - 3600 * ih - 60 * im;
                        TimeText.text = "Time: " + ih + "h" + im + "m" + iss.ToString() + "s";
                    }

                    // Maximum play time
                    if (ScoreTime >= StartUP.TimeOverTime) {
                        // Past StartUP.TimeOverTime the save flag is cleared so the next visit
                        // starts fresh, and the TimeOver scene is loaded.
                        IsRubikCubeFileExist = false;
                        SceneManager.LoadScene("TimeOver");
                    }
                }

            // Game over
            } else {
                // While solved the save flag stays cleared; a burst fires each time more than 0.4
                // s have passed until the counter reaches maxFireworksCounter, then Result loads.
                IsRubikCubeFileExist = false;
                if (Time.time - timeGameOver > 0.4f) {
                    if (intFireworksCounter < maxFireworksCounter) {
                        DispFirework();
                        timeGameOver = Time.time;
                        intFireworksCounter++;
                    } else {
                        SceneManager.LoadScene("Result");
                    }
                }
            }

        } catch {
        }
    }

    /************************
     * Define User function *
     ************************/
    // Create Rubik cube
    private void CreateRubikCube (bool doSetColor) {

        // Get maximum array
        switch (GameKind) {
            // Only these three kinds set MaxArr; each larger size also widens the camera view and
            // lowers the floor.
            case "2x2x2":
                MaxArr = 2;
                Camera.main.fieldOfView = 32f;
                floorObj.transform.localPosition = new Vector3(0f, -10f, 0f);
                break;
            case "3x3x3":
                MaxArr = 3;
                Camera.main.fieldOfView = 45f;
                floorObj.transform.localPosition = new Vector3(0f, -12f, 0f);
                break;
            case "4x4x4":
                MaxArr = 4;
                Camera.main.fieldOfView = 60f;
                floorObj.transform.localPosition = new Vector3(0f, -14f, 0f);
                break;
        }

        // Rubik cube
        RubikCube = GameObject.Find("RubikCube");

        // Cube object
        CubeObj = new GameObject[MaxArr, MaxArr, MaxArr];

        // Cube color
        CubeColor = new int[MaxArr, MaxArr, MaxArr, 3];

        // Origiaml cube
        OriginalCube = GameObject.Find("OriginalCube");

        // Temporary rotation cube
        RotateCube = GameObject.Find("RotateCube");
        // RotateCube becomes a child of RubikCube keeping its local transform, so a turned layer
        // shares the cube's local axes.
        RotateCube.transform.SetParent(RubikCube.transform, false);

        // Create Rubik cube
        int cnt = 0;
        // Every cell is visited, but only surface cells (any index 0 or MaxArr - 1) get a piece;
        // centres sit at (index - MaxArr/2 + 0.5) * 2.2, e.g. -2.2, 0 and 2.2 for MaxArr 3, or
        // -3.3, -1.1, 1.1 and 3.3 for MaxArr 4.
        for (int j = 0; j < MaxArr; j++) {
            float dy = fltCubeSpace * (j - MaxArr / 2f + 0.5f);
            for (int k = 0; k < MaxArr; k++) {
                float dx = fltCubeSpace * (k - MaxArr / 2f + 0.5f);
                for (int i = 0; i < MaxArr; i++) {
                    if (i == 0 || i == MaxArr - 1 || k == 0 || k == MaxArr - 1 || j == 0 || j == MaxArr - 1) {
                        float dz = fltCubeSpace * (i - MaxArr / 2f + 0.5f);
                        // Index i goes to local x, k to local y and j to local z, the index order
                        // CubeObj and CubeColor use everywhere.
                        Vector3 vec = new Vector3(dz, dx, dy);
                        // The scene's template itself fills [0,0,0]; the clones are parented with
                        // worldPositionStays false, so vec acts as a position inside RubikCube.
                        if (i == 0 && k == 0 && j == 0) {
                            OriginalCube.transform.localPosition = vec;
                            CubeObj[i, k, j] = OriginalCube;
                        } else {
                            CubeObj[i, k, j] = Instantiate(OriginalCube, vec, Quaternion.identity) as GameObject;
                            CubeObj[i, k, j].transform.SetParent(RubikCube.transform, false);
                        }
                        cnt++;

                        // Initialize color
                        for (int cFace = 0; cFace < 6; cFace++) {
                            // All six quads start black so inward faces show no color; Quad1 and
                            // Quad2 are later painted on the i == 0 and i == MaxArr - 1 sides,
                            // Quad3 and Quad4 for k, Quad5 and Quad6 for j.
                            CubeObj[i, k, j].transform.FindChild("Quad" + (cFace + 1).ToString()).gameObject.GetComponent<Renderer>().material 
                                                                                                            = Resources.Load<Material>("black");
                        }

                        // Do set Rubik cube color
                        if (doSetColor) {

                            // Initialize cube color
                            for (int cFace = 0; cFace < 3; cFace++) {
                                CubeColor[i, k, j, 0] = 0;
                            }

                            // 3x3x3 edge square: black
                            if ((i == 0 || i == MaxArr - 1) && 
                                (k == 0 || k == MaxArr - 1) && 
                                (j == 0 || j == MaxArr - 1)) {

                                // Red & orange
                                if (i == 0) {
                                    CubeColor[i, k, j, 0] = -1;
                                    CubeObj[i, k, j].transform.FindChild("Quad1").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Red");
                                } else {
                                    CubeColor[i, k, j, 0] = 1;
                                    CubeObj[i, k, j].transform.FindChild("Quad2").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Orange");
                                }

                                // Blue & green
                                if (k == 0) {
                                    CubeColor[i, k, j, 1] = -2;
                                    CubeObj[i, k, j].transform.FindChild("Quad3").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Blue");
                                } else {
                                    CubeColor[i, k, j, 1] = 2;
                                    CubeObj[i, k, j].transform.FindChild("Quad4").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Green");
                                }

                                // White & yellow
                                if (j == 0) {
                                    CubeColor[i, k, j, 2] = -3;
                                    CubeObj[i, k, j].transform.FindChild("Quad5").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("White");
                                } else {
                                    CubeColor[i, k, j, 2] = 3;
                                    CubeObj[i, k, j].transform.FindChild("Quad6").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Yellow");
                                }

                            // 2x3x3 edge square & 3x2x3 edge square
                            } else if ((i == 0 || i == MaxArr - 1) && 
                                       (k == 0 || k == MaxArr - 1)) {
                                // For MaxArr 3, piece [0,2,1] lies on the i and k boundaries only,
                                // so it gets red on Quad1 and green on Quad4 and keeps slot 2 at
                                // 0.
                                if (i == 0) {
                                    CubeColor[i, k, j, 0] = -1;
                                    CubeObj[i, k, j].transform.FindChild("Quad1").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Red");
                                } else {
                                    CubeColor[i, k, j, 0] = 1;
                                    CubeObj[i, k, j].transform.FindChild("Quad2").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Orange");
                                }
                                if (k == 0) {
                                    CubeColor[i, k, j, 1] = -2;
                                    CubeObj[i, k, j].transform.FindChild("Quad3").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Blue");
                                } else {
                                    CubeColor[i, k, j, 1] = 2;
                                    CubeObj[i, k, j].transform.FindChild("Quad4").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Green");
                                }

                            // 3x3x2 edge square
                            } else if ((k == 0 || k == MaxArr - 1) &&
                                       (j == 0 || j == MaxArr - 1)) {
                                if (k == 0) {
                                    CubeColor[i, k, j, 1] = -2;
                                    CubeObj[i, k, j].transform.FindChild("Quad3").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Blue");
                                } else {
                                    CubeColor[i, k, j, 1] = 2;
                                    CubeObj[i, k, j].transform.FindChild("Quad4").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Green");
                                }
                                if (j == 0) {
                                    CubeColor[i, k, j, 2] = -3;
                                    CubeObj[i, k, j].transform.FindChild("Quad5").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("White");
                                } else {
                                    CubeColor[i, k, j, 2] = 3;
                                    CubeObj[i, k, j].transform.FindChild("Quad6").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Yellow");
                                }

                            // 2x2x3 edge square & 3x2x2 edge square & 2x3x2 edge square
                            } else if ((j == 0 || j == MaxArr - 1) &&
                                       (i == 0 || i == MaxArr - 1)) {
                                if (j == 0) {
                                    CubeColor[i, k, j, 2] = -3;
                                    CubeObj[i, k, j].transform.FindChild("Quad5").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("White");
                                } else {
                                    CubeColor[i, k, j, 2] = 3;
                                    CubeObj[i, k, j].transform.FindChild("Quad6").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Yellow");
                                }
                                if (i == 0) {
                                    CubeColor[i, k, j, 0] = -1;
                                    CubeObj[i, k, j].transform.FindChild("Quad1").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Red");
                                } else {
                                    CubeColor[i, k, j, 0] = 1;
                                    CubeObj[i, k, j].transform.FindChild("Quad2").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Orange");
                                }

                            // 2x2 square
                            } else {
                                // Only one index lies on the boundary here, so the first matching
                                // test gives the single sticker.
                                if (i == 0) {
                                    CubeColor[i, k, j, 0] = -1;
                                    CubeObj[i, k, j].transform.FindChild("Quad1").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Red");
                                } else if (i == MaxArr - 1) {
                                    CubeColor[i, k, j, 0] = 1;
                                    CubeObj[i, k, j].transform.FindChild("Quad2").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Orange");
                                } else if (k == 0) {
                                    CubeColor[i, k, j, 1] = -2;
                                    CubeObj[i, k, j].transform.FindChild("Quad3").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Blue");
                                } else if (k == MaxArr - 1) {
                                    CubeColor[i, k, j, 1] = 2;
                                    CubeObj[i, k, j].transform.FindChild("Quad4").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Green");
                                } else if (j == 0) {
                                    CubeColor[i, k, j, 2] = -3;
                                    CubeObj[i, k, j].transform.FindChild("Quad5").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("White");
                                } else if (j == MaxArr - 1) {
                                    CubeColor[i, k, j, 2] = 3;
                                    CubeObj[i, k, j].transform.FindChild("Quad6").gameObject
                                    .GetComponent<Renderer>().material = Resources.Load<Material>("Yellow");
                                }
                            }
                        }
                    }
                }
            }
        }

        // Transform rotation of Rubik cube (for shuffle)
        RubikCube.transform.Rotate(90f, 40f, -90f);
    }

    // Set cube face color
    private void SetCubeFaceColor (int[,,,] SetCubeColor) {
        // Repaints every surface piece from a color array with the same piece classes as
        // CreateRubikCube; each sticker takes the slot of its own axis, so slot 0 feeds Quad1 or
        // Quad2, slot 1 Quad3 or Quad4, and slot 2 Quad5 or Quad6.
        for (int j = 0; j < MaxArr; j++) {
            for (int k = 0; k < MaxArr; k++) {
                for (int i = 0; i < MaxArr; i++) {
                    if (i == 0 || i == MaxArr - 1 || k == 0 || k == MaxArr - 1 || j == 0 || j == MaxArr - 1) {

                        // 3x3x3 edge square: black
                        if ((i == 0 || i == MaxArr - 1) && 
                            (k == 0 || k == MaxArr - 1) && 
                            (j == 0 || j == MaxArr - 1)) {

                            // Red & orange
                            if (i == 0) {
                                SetFaceColor(i, k, j, 1, SetCubeColor[i, k, j, 0]);
                            } else {
                                SetFaceColor(i, k, j, 2, SetCubeColor[i, k, j, 0]);
                            }

                            // Blue & green
                            if (k == 0) {
                                SetFaceColor(i, k, j, 3, SetCubeColor[i, k, j, 1]);
                            } else {
                                SetFaceColor(i, k, j, 4, SetCubeColor[i, k, j, 1]);
                            }

                            // White & yellow
                            if (j == 0) {
                                SetFaceColor(i, k, j, 5, SetCubeColor[i, k, j, 2]);
                            } else {
                                SetFaceColor(i, k, j, 6, SetCubeColor[i, k, j, 2]);
                            }

                        // 2x3x3 edge square & 3x2x3 edge square
                        } else if ((i == 0 || i == MaxArr - 1) && 
                                   (k == 0 || k == MaxArr - 1)) {
                            if (i == 0) {
                                SetFaceColor(i, k, j, 1, SetCubeColor[i, k, j, 0]);
                            } else {
                                SetFaceColor(i, k, j, 2, SetCubeColor[i, k, j, 0]);
                            }
                            if (k == 0) {
                                SetFaceColor(i, k, j, 3, SetCubeColor[i, k, j, 1]);
                            } else {
                                SetFaceColor(i, k, j, 4, SetCubeColor[i, k, j, 1]);
                            }
                            
                        // 3x3x2 edge square
                        } else if ((k == 0 || k == MaxArr - 1) &&
                                   (j == 0 || j == MaxArr - 1)) {
                            if (k == 0) {
                                SetFaceColor(i, k, j, 3, SetCubeColor[i, k, j, 1]);
                            } else {
                                SetFaceColor(i, k, j, 4, SetCubeColor[i, k, j, 1]);
                            }
                            if (j == 0) {
                                SetFaceColor(i, k, j, 5, SetCubeColor[i, k, j, 2]);
                            } else {
                                SetFaceColor(i, k, j, 6, SetCubeColor[i, k, j, 2]);
                            }

                        // 2x2x3 edge square & 3x2x2 edge square & 2x3x2 edge square
                        } else if ((j == 0 || j == MaxArr - 1) &&
                                   (i == 0 || i == MaxArr - 1)) {
                            if (j == 0) {
                                SetFaceColor(i, k, j, 5, SetCubeColor[i, k, j, 2]);
                            } else {
                                SetFaceColor(i, k, j, 6, SetCubeColor[i, k, j, 2]);
                            }
                            if (i == 0) {
                                SetFaceColor(i, k, j, 1, SetCubeColor[i, k, j, 0]);
                            } else {
                                SetFaceColor(i, k, j, 2, SetCubeColor[i, k, j, 0]);
                            }
                            
                        // 2x2 square
                        } else {
                            // A piece on the boundary of one axis only shows the face on that
                            // axis.
                            if (i == 0) {
                                SetFaceColor(i, k, j, 1, SetCubeColor[i, k, j, 0]);
                            } else if (i == MaxArr - 1) {
                                SetFaceColor(i, k, j, 2, SetCubeColor[i, k, j, 0]);
                            } else if (k == 0) {
                                SetFaceColor(i, k, j, 3, SetCubeColor[i, k, j, 1]);
                            } else if (k == MaxArr - 1) {
                                SetFaceColor(i, k, j, 4, SetCubeColor[i, k, j, 1]);
                            } else if (j == 0) {
                                SetFaceColor(i, k, j, 5, SetCubeColor[i, k, j, 2]);
                            } else if (j == MaxArr - 1) {
                                SetFaceColor(i, k, j, 6, SetCubeColor[i, k, j, 2]);
                            }
                        }
                    }
                }
            }
        }
    }

    // Set face color
    private void SetFaceColor (int i, int j, int k, int intFace, int SetColor) {

        // Get color
        string SetColorStr = string.Empty;
        // Maps a color code from -3 to 3 to the name of a material loaded from Resources; 0 maps
        // to Black.
        switch(SetColor) {
            case -3:
                SetColorStr = "White";
                break;
            case -2:
                SetColorStr = "Blue";
                break;
            case -1:
                SetColorStr = "Red";
                break;
            case 0:
                SetColorStr = "Black";
                break;
            case 1:
                SetColorStr = "Orange";
                break;
            case 2:
                SetColorStr = "Green";
                break;
            case 3:
                SetColorStr = "Yellow";
                break;
        }

        // Set color
        string FaceStr = "Quad" + intFace.ToString();
        // The three index parameters are used as CubeObj[first, second, third] in the order
        // received, whatever their names.
        CubeObj[i, j, k].transform.FindChild(FaceStr).gameObject.GetComponent<Renderer>().material 
                                                                = Resources.Load<Material>(SetColorStr);
    }

    // Shuffle Rubik cube
    private void ShuffleRubikCube () {

        // Before shuffling
        isShuffleComplete = false;
        // The shuffling notice stays up until SetNextShuffle erases it after the last move.
        DispSuccessMessage("Shuffling!", "シャッフル中！");

        // Initialize reneration of shuffle
        ShuffleDirection = new int[MaxShuffle];
        ShuffleIndex = new int[MaxShuffle];
        ShuffleRotationSteps = new int[MaxShuffle];
        for (int cnt = 0; cnt < MaxShuffle; cnt++) {
            // Random.Range with int bounds excludes the upper one, so the axis is 1, 2 or 3 and
            // the layer 0 to MaxArr - 1.
            ShuffleDirection[cnt] = UnityEngine.Random.Range(1, 4);
            ShuffleIndex[cnt] = UnityEngine.Random.Range(0, MaxArr);
            // Frame counts ease in and out: with 20 moves, moves 0 and 19 take 8 frames, 1 and 18
            // take 4, 2 and 17 take 2, and the other 14 take 1.
            if (cnt == 0 || cnt == MaxShuffle - 1) {
                ShuffleRotationSteps[cnt] = 8;
            } else if (cnt == 1 || cnt == MaxShuffle - 2) {
                ShuffleRotationSteps[cnt] = 4;
            } else if (cnt == 2 || cnt == MaxShuffle - 3) {
                ShuffleRotationSteps[cnt] = 2;
            } else {
                ShuffleRotationSteps[cnt] = 1;
            }
        }

        // Set start of shuttle counter
        ShuffleCounter = 0;
        // Queues move 0 at once with angle 90, which SetRotateInformation stores as -90;
        // SetNextShuffle queues each later move when the previous one completes.
        SetRotateInformation(ShuffleDirection[ShuffleCounter], ShuffleIndex[ShuffleCounter], ShuffleRotationSteps[ShuffleCounter], 90f);
        ShuffleCounter++;
    }

    // Touch managemant
    private void TouchManagement () {
        // Each touch is handled by phase; Began sets drag mode (floor hit) or swipe mode (cube
        // hit), and later phases act on whichever flag is set.
        if (Input.touchCount > 0) {
            foreach(Touch touch in Input.touches) {
                switch (touch.phase) {

                    // Touch started
                    case TouchPhase.Began:
                        fingerStartPos = touch.position;
                        ray = Camera.main.ScreenPointToRay(fingerStartPos);
                        // Rays reach 100 units; a touch that hits nothing sets neither mode.
                        if (Physics.Raycast (ray, out hit, 100)) {
                            hitObj = hit.collider.gameObject;
                            if (hitObj == floorObj) {                               // Touch the floor
                                isCubeRotate = true;
                            } else if (!isGameOver &&
                                       hitObj.transform.root == RubikCube.transform.root &&
                                       intRoteteDirection == 0) {

                                // Swipe rotation only when touching the Rubik cube
                                isSwipeRotate = true;
                                // Swipe mode needs an unsolved, idle cube; comparing transform
                                // roots accepts any object in the RubikCube hierarchy.
                                matrixRubik = RubikCube.transform.worldToLocalMatrix;
                                fingerStartCubePos = matrixRubik.MultiplyPoint(hit.point);
                                // The largest absolute local coordinate names the touched face,
                                // e.g. a hit at (3.3, 1.0, -0.5) gives faceTouch 1; ties fall
                                // through to 3.
                                float ax = Mathf.Abs(fingerStartCubePos.x);     // Absolute value of cube x-coordinate
                                float ay = Mathf.Abs(fingerStartCubePos.y);     // Absolute value of cube y-coordinate
                                float az = Mathf.Abs(fingerStartCubePos.z);     // Absolute value of cube z-coordinate
                                if (ax > ay && ax > az) { faceTouch = 1;        // x-coordinat is maximum
                                } else if (ay > ax && ay > az) { faceTouch = 2; // y-coordinat is maximum
                                } else {                         faceTouch = 3; // z-coordinat is maximum
                                }

                                // Initialize minimum swipe distance
                                minSwipeDist = 10f;
                            }

                        }
                        break;

                    // While the finger is moving and touching on the screen
                    case TouchPhase.Moved:

                        // Finger position 
                        fingerCurrentPos = touch.position;
                        // Drag mode spins RubikCube about world axes by 0.5 degree per pixel since
                        // the last event, e.g. 20 pixels up gives 10 degrees about x and 20 pixels
                        // right gives -10 about y; the start point then advances so each event
                        // applies only its own movement.
                        if (isCubeRotate) {                     // Rotate the cube

                            // Difference of finger x and y-position
                            float dfx = fingerCurrentPos.x - fingerStartPos.x;
                            float dfy = fingerCurrentPos.y - fingerStartPos.y;

                            // Rotate the cube
                            RubikCube.transform.Rotate(coeffRotation * dfy, -coeffRotation * dfx, 0f, Space.World);
                            fingerStartPos = fingerCurrentPos;
                        } else if (isSwipeRotate) {             // Swipe rotation

                            // Calculate magnitude
                            float mag = (fingerCurrentPos - fingerStartPos).magnitude;

                            // When a swipe exceeds a minimum value
                            if (mag > minSwipeDist) {
                                // In swipe mode fingerStartPos never advances, so the distance is
                                // measured from first contact; once a layer is picked minSwipeDist
                                // is 0 and every move updates the preview.
                                ExecuteSwipeRotate(false);
                            }
                        }
                        break;

                    // Touch canceled
                    case TouchPhase.Canceled:
                        // A cancelled touch only ends drag mode.
                        isCubeRotate = false;
                        break;

                    // Touch ended
                    case TouchPhase.Ended:
                        // On release the swipe is evaluated one last time with isLast true, which
                        // either commits a quarter turn or returns the previewed layer to rest.
                        isCubeRotate = false;

                        // Finger position 
                        fingerCurrentPos = touch.position;
                        if (isSwipeRotate) {

                            // Calculate magnitude
                            float mag = (fingerCurrentPos - fingerStartPos).magnitude;

                            // When a swipe exceeds a minimum value
                            if (mag > minSwipeDist) {
                                ExecuteSwipeRotate(true);
                            }
                        }
                        break;
                }
            }
        }
    }

    // Execute swipe rotation
    private void ExecuteSwipeRotate (bool isLast) {

        // Determine whether there is a hitting point
        ray = Camera.main.ScreenPointToRay(fingerCurrentPos);
        // The current point is updated only while the finger is over the cube; leaving the cube or
        // hitting nothing forces isLast, so the swipe is decided from the last point on the cube.
        if (Physics.Raycast (ray, out hit, 100)) {
            hitObj = hit.collider.gameObject;

            // Can swipe only Rubik cube
            if (hitObj.transform.root == RubikCube.transform.root) {
                matrixRubik = RubikCube.transform.worldToLocalMatrix;
                fingerCurrentCubePos = matrixRubik.MultiplyPoint(hit.point);

            // Rotate touch during outside of Rubik cube
            } else {
                isLast = true;
            }

        // Rotate touch during outside of Rubik cube
        } else {
            isLast = true;
        }

        // Set rotate
        SetRotateVector(faceTouch, intRoteteDirection, isLast);

        // Not shuffle: only a swipe that starts a turn is entered for undo
        isPlayRotation = DoRotateCube;
    }

    // Set rotate vector
    private void SetRotateVector (int intfaceTouch, int intDirection, bool isLast) {

        // Angle vetor = rod vetor × finger vector
        float x = 0f;
        float y = 0f;
        float z = 0f;
        // The rod vector is the unit normal of the touched face, its sign taken from the side the
        // touch started on, e.g. a start at local z -3.3 on a z face gives (0, 0, -1).
        if (intfaceTouch == 1) {
            if (fingerStartCubePos.x < 0f) {
                x = -1f;
            } else {
                x = 1f;
            }
        } else if (intfaceTouch == 2) {
            if (fingerStartCubePos.y < 0f) {
                y = -1f;
            } else {
                y = 1f;
            }
        } else if (fingerStartCubePos.z < 0f) {
            z = -1f;
        } else {
            z = 1f;
        }

        // Set all vectol elements
        float ax = fingerCurrentCubePos.x - fingerStartCubePos.x;
        // ax, ay and az are the finger displacement in local units since the touch began.
        float ay = fingerCurrentCubePos.y - fingerStartCubePos.y;
        float az = fingerCurrentCubePos.z - fingerStartCubePos.z;

        // Angle vetor = rod vetor × finger vector
        float vx = -coeffRotateCube * (-y * az + z * ay);
        // Together vx, vy and vz equal 15 * (normal × displacement): touching the +z face and
        // dragging 1.5 units along +x gives (0, 22.5, 0), a turn about y.
        float vy = -coeffRotateCube * ( x * az - z * ax);
        // An axis is chosen only on the first evaluation (intDirection 0) and only when its
        // component exceeds twice each of the others; later calls follow intDirection into the
        // same branch. When no component dominates, nothing is set and the next move tries again.
        float vz = -coeffRotateCube * ( y * ax - x * ay);

        // Angle vector of x-axis is maximum
        if ((Mathf.Abs(vx) > 2f * Mathf.Abs(vy) &&
             Mathf.Abs(vx) > 2f * Mathf.Abs(vz) &&
             intDirection == 0) || intDirection == 1) {

            // For the first
            if (intDirection == 0) {

                // iRotate-array gets the same value as RubikCube transform rotation
                RotateCube.transform.rotation = RubikCube.transform.rotation;

                // Transplant the ratating cube to RotateCube
                iRotate = (int)(fingerStartCubePos.x / fltCubeSpace + MaxArr / 2f);
                // The layer comes from the start point as (int)(x / 2.2 + MaxArr / 2) clamped to
                // 0..MaxArr - 1, e.g. MaxArr 3 and x 1.0 give (int)1.95 = 1, the middle layer,
                // while x 3.3 on the face gives 3, clamped to 2.
                iRotate = Mathf.Min(iRotate, MaxArr - 1);
                iRotate = Mathf.Max(iRotate, 0);
                // Outer layers move all MaxArr² cells into RotateCube, inner layers only their
                // ring, because interior cells are null; RotateCube is given RubikCube's rotation
                // first so pieces keep their pose when reparented with worldPositionStays false.
                for (int j = 0; j < MaxArr; j++) {
                    for (int k = 0; k < MaxArr; k++) {

                        // Transplant the specified array
                        if (iRotate == 0 || iRotate == MaxArr - 1) {
                            CubeObj[iRotate, k, j].transform.SetParent(RotateCube.transform, false);

                        // Transplant the edge of the specified array
                        } else if (k == 0 || k == MaxArr - 1 || j == 0 || j == MaxArr - 1) {
                            CubeObj[iRotate, k, j].transform.SetParent(RotateCube.transform, false);
                        }
                    }
                }

                // Rotation direction
                intRoteteDirection = 1;

                // Initialize current cube angle
                CurrentCubeAngle = 0f;

                // Initialize minimum swipe distance
                minSwipeDist = 0f;
            }

            // Determine whether to rotate 90 degree
            if (Mathf.Abs(vx) > 20f) {

                // Set rotation angle
                if (vx > 0f) {
                        // Past 20 degrees the turn commits to a full quarter in the drag direction
                        // minus what the preview shows: preview 15 and vx 25 give RotateCubeAngle
                        // 75.
                        RotateCubeAngle  =  90f - CurrentCubeAngle;
                } else {
                        RotateCubeAngle  = -90f - CurrentCubeAngle;
                }

                // Cannot rotate during rotation
                intRotationStep = 0;
                // Committing hands the remainder to RotateCuveSlowly with a fresh step count and
                // ends swipe mode, so later moves of this touch are ignored; ExecuteSwipeRotate
                // then marks the turn for the history.
                DoRotateCube = true;
                isSwipeRotate = false;

            // Not rotate 90 degree
            } else {

                // Rotate value returned the original state
                if (isLast) {

                    // Transform RotateCube to RubikCube
                    RotateCube.transform.rotation = RubikCube.transform.rotation;
                    // Below 20 degrees on release, RotateCube's rotation is reset first so the
                    // pieces return to rest, then they go back to RubikCube keeping that pose and
                    // the cube is idle again; before release the layer instead shows vx as
                    // RotateCube's local x angle and CurrentCubeAngle keeps it.
                    for (int j = 0; j < MaxArr; j++) {
                        for (int k = 0; k < MaxArr; k++) {

                            // Transfer destination is RubikCube
                            if (iRotate == 0 || iRotate == MaxArr - 1) {
                                CubeObj[iRotate, k, j].transform.SetParent(RubikCube.transform);
                            } else if (k == 0 || k == MaxArr - 1 || j == 0 || j == MaxArr - 1) {
                                CubeObj[iRotate, k, j].transform.SetParent(RubikCube.transform);
                            }
                        }
                    }

                    // Rotation direction
                    intRoteteDirection = 0;

                    // Can swipe
                    isSwipeRotate = false;

                // Not last swipe
                } else {

                    // Set temporary cube angle
                    RotateCube.transform.localEulerAngles = new Vector3(vx, 0f, 0f);

                    // Current positon of temporary cube angle
                    CurrentCubeAngle = vx;
                }

                // Cannot swipe
                DoRotateCube = false;
            }

        // Angle vector of y-axis is maximum
        } else if ((Mathf.Abs(vy) > 2f * Mathf.Abs(vx) &&
                    Mathf.Abs(vy) > 2f * Mathf.Abs(vz) &&
                    intDirection == 0) || intDirection == 2) {

            // For the first
            if (intDirection == 0) {

                // iRotate-array gets the same value as RubikCube transform rotation
                RotateCube.transform.rotation = RubikCube.transform.rotation;

                // Transplant the ratating cube to RotateCube
                jRotate = (int)(fingerStartCubePos.y / fltCubeSpace + MaxArr / 2f);
                // Same layer mapping on y; cells [k, jRotate, j] form the layer, and commit,
                // snap-back and preview mirror the x branch on the local y angle.
                jRotate = Mathf.Min(jRotate, MaxArr - 1);
                jRotate = Mathf.Max(jRotate, 0);
                for (int j = 0; j < MaxArr; j++) {
                    for (int k = 0; k < MaxArr; k++) {

                        // Transplant the specified array
                        if (jRotate == 0 || jRotate == MaxArr - 1) {
                            CubeObj[k, jRotate, j].transform.SetParent(RotateCube.transform, false);
                        
                        // Transplant the edge of the specified array
                        } else if (k == 0 || k == MaxArr - 1 || j == 0 || j == MaxArr - 1) {
                            CubeObj[k, jRotate, j].transform.SetParent(RotateCube.transform, false);
                        }
                    }
                }

                // Rotation direction
                intRoteteDirection = 2;

                // Initialize current cube angle
                CurrentCubeAngle = 0f;

                // Initialize minimum swipe distance
                minSwipeDist = 0f;
            }

            // Determine whether to rotate 90 degree
            if (Mathf.Abs(vy) > 20f) {

                // Set rotation angle
                if (vy > 0f) {
                        // Same commit rule as for x, e.g. vy -30 with preview -10 gives
                        // RotateCubeAngle -80.
                        RotateCubeAngle  =  90f - CurrentCubeAngle;
                } else {
                        RotateCubeAngle  = -90f - CurrentCubeAngle;
                }

                // Cannot rotate during rotation
                intRotationStep = 0;
                DoRotateCube = true;
                isSwipeRotate = false;

            // Not rotate 90 degree
            } else {

                // Rotate value returned the original state
                if (isLast) {

                    // Transform RotateCube to RubikCube
                    RotateCube.transform.rotation = RubikCube.transform.rotation;
                    for (int j = 0; j < MaxArr; j++) {
                        for (int k = 0; k < MaxArr; k++) {

                            // Transfer destination is RubikCube
                            if (jRotate == 0 || jRotate == MaxArr - 1) {
                                CubeObj[k, jRotate, j].transform.SetParent(RubikCube.transform);
                            } else if (k == 0 || k == MaxArr - 1 || j == 0 || j == MaxArr - 1) {
                                CubeObj[k, jRotate, j].transform.SetParent(RubikCube.transform);
                            }
                        }
                    }

                    // Rotation direction
                    intRoteteDirection = 0;

                    // Can swipe
                    isSwipeRotate = false;

                // Not last swipe
                } else {

                    // Set temporary cube angle
                    RotateCube.transform.localEulerAngles = new Vector3(0f, vy, 0f);

                    // Current positon of temporary cube angle
                    CurrentCubeAngle = vy;
                }

                // Cannot swipe
                DoRotateCube = false;
            }

        // Angle vector of z-axis is maximum
        } else if ((Mathf.Abs(vz) > 2f * Mathf.Abs(vx) &&
                    Mathf.Abs(vz) > 2f * Mathf.Abs(vy) &&
                    intDirection == 0) || intDirection == 3) {

            // For the first
            if (intDirection == 0) {

                // iRotate-array gets the same value as RubikCube transform rotation
                RotateCube.transform.rotation = RubikCube.transform.rotation;

                // Transplant the ratating cube to RotateCube
                kRotate = (int)(fingerStartCubePos.z / fltCubeSpace + MaxArr / 2f);
                // Same layer mapping on z; cells [i, j, kRotate] form the layer, and the rest
                // mirrors the x branch on the local z angle.
                kRotate = Mathf.Min(kRotate, MaxArr - 1);
                kRotate = Mathf.Max(kRotate, 0);
                for (int j = 0; j < MaxArr; j++) {
                    for (int i = 0; i < MaxArr; i++) {

                        // Transplant the specified array
                        if (kRotate == 0 || kRotate == MaxArr - 1) {
                            CubeObj[i, j, kRotate].transform.SetParent(RotateCube.transform, false);

                        // Transplant the edge of the specified array
                        } else if (i == 0 || i == MaxArr - 1 || j == 0 || j == MaxArr - 1) {
                            CubeObj[i, j, kRotate].transform.SetParent(RotateCube.transform, false);
                        }
                    }
                }

                // Rotation direction
                intRoteteDirection = 3;

                // Initialize current cube angle
                CurrentCubeAngle = 0f;

                // Initialize minimum swipe distance
                minSwipeDist = 0f;
            }

            // Determine whether to rotate 90 degree
            if (Mathf.Abs(vz) > 20f) {

                // Set rotation angle
                if (vz > 0f) {
                        // A positive angle here leads to the branch RotateCuveSlowly calls
                        // clockwise and to a history entry of -90; a negative one to the other
                        // branch and +90.
                        RotateCubeAngle  =  90f - CurrentCubeAngle;
                } else {
                        RotateCubeAngle  = -90f - CurrentCubeAngle;
                }

                // Cannot rotate during rotation
                intRotationStep = 0;
                DoRotateCube = true;
                isSwipeRotate = false;

            // Not rotate 90 degree
            } else {

                // Rotate value returned the original state
                if (isLast) {

                    // Transform RotateCube to RubikCube
                    RotateCube.transform.rotation = RubikCube.transform.rotation;
                    for (int j = 0; j < MaxArr; j++) {
                        for (int i = 0; i < MaxArr; i++) {

                            // Transfer destination is RubikCube
                            if (kRotate == 0 || kRotate == MaxArr - 1) {
                                CubeObj[i, j, kRotate].transform.SetParent(RubikCube.transform);
                            } else if (i == 0 || i == MaxArr - 1 || j == 0 || j == MaxArr - 1) {
                                CubeObj[i, j, kRotate].transform.SetParent(RubikCube.transform);
                            }
                        }
                    }

                    // Rotation direction
                    intRoteteDirection = 0;

                    // Can swipe
                    isSwipeRotate = false;

                // Not last swipe
                } else {

                    // Set temporary cube angle
                    RotateCube.transform.localEulerAngles = new Vector3(0f, 0f, vz);

                    // Current positon of temporary cube angle
                    CurrentCubeAngle = vz;
                }

                // Cannot swipe
                DoRotateCube = false;
            }
        }
    }

    // Set rotate information
    private void SetRotateInformation (int intDirection, int index, int MaxSteps, float RotateAngle) {

        // iRotate-array gets the same value as RubikCube transform rotation
        RotateCube.transform.rotation = RubikCube.transform.rotation;

        // Rotate 90 degree
        switch (intDirection) {

            // Rotate 90 degree for x-axis (left-right)
            case 1:

                // Array number for rotation
                iRotate = index;

                // Transplant the ratating cube to RotateCube
                for (int j = 0; j < MaxArr; j++) {
                    // Shuffle, undo and redo turns pick their layer like a swipe but skip the
                    // preview; the angle is stored negated, so shuffle's 90 animates as -90,
                    // spread over MaxSteps frames of RotateCubeAngle / MaxSteps each.
                    for (int k = 0; k < MaxArr; k++) {

                        // Transplant the specified array
                        if (iRotate == 0 || iRotate == MaxArr - 1) {
                            CubeObj[iRotate, k, j].transform.SetParent(RotateCube.transform, false);
                        } else if (k == 0 || k == MaxArr - 1 || j == 0 || j == MaxArr - 1) {
                            CubeObj[iRotate, k, j].transform.SetParent(RotateCube.transform, false);
                        }
                    }
                }
                break;

            // Rotate 90 degree for y-axis (back-front)
            case 2:

                // Array number for rotation
                jRotate = index;

                // Transplant the ratating cube to RotateCube
                for (int j = 0; j < MaxArr; j++) {
                    for (int k = 0; k < MaxArr; k++) {

                        // Transplant the specified array
                        if (jRotate == 0 || jRotate == MaxArr - 1) {
                            CubeObj[k, jRotate, j].transform.SetParent(RotateCube.transform, false);
                        } else if (k == 0 || k == MaxArr - 1 || j == 0 || j == MaxArr - 1) {
                            CubeObj[k, jRotate, j].transform.SetParent(RotateCube.transform, false);
                        }
                    }
                }
                break;

            // Rotate 90 degree for z-axis (up-down)
            case 3:

                // Array number for rotation
                kRotate = index;

                // Transplant the ratating cube to RotateCube
                for (int j = 0; j < MaxArr; j++) {
                    for (int i = 0; i < MaxArr; i++) {

                        // Transplant the specified array
                        if (kRotate == 0 || kRotate == MaxArr - 1) {
                            CubeObj[i, j, kRotate].transform.SetParent(RotateCube.transform, false);
                        } else if (i == 0 || i == MaxArr - 1 || j == 0 || j == MaxArr - 1) {
                            CubeObj[i, j, kRotate].transform.SetParent(RotateCube.transform, false);
                        }
                    }
                }
                break;
        }

        // Rotation direction
        intRoteteDirection = intDirection;

        // Turn rotation
        DoRotateCube = true;

        // Maximum rotation step
        MaxRotationStep = MaxSteps;

        // Initialize rotation
        intRotationStep = 0;

        // Rotation angle
        RotateCubeAngle = -RotateAngle;
    }

    // Execute cube rotation
    private void RotateCuveSlowly () {

        // Execute cube rotation
        if (DoRotateCube && Mathf.Abs(RotateCubeAngle) > 0.1f) {

            // Temporary array of cube object
            GameObject[,] TempCubeObj = new GameObject[MaxArr, MaxArr];

            // Temporary array of cube color
            int[,,] TempCubeColor = new int[MaxArr, MaxArr, 3];
            // Each case spends MaxRotationStep frames turning RotateCube, then on the next frame
            // finishes: pieces go back to RubikCube, the layer is copied to two temporary grids
            // and written back turned by a quarter; a pending turn with 0.1 degree or less left is
            // not animated.
            switch (intRoteteDirection) {

                // Rotate around the x-axis
                case 1:

                    // Needs rotation steps
                    if (intRotationStep < MaxRotationStep){
                        // E.g. a swipe committing 75 degrees with MaxRotationStep 5 turns 15
                        // degrees per frame; a one-frame shuffle move turns the full -90 in one
                        // frame and finishes on the next.
                        RotateCube.transform.Rotate(RotateCubeAngle / MaxRotationStep, 0, 0);
                        intRotationStep++;

                    // Finish rotation
                    } else {

                        // Transfer object to RubikCube after the rotation
                        for (int j = 0; j < MaxArr; j++) {
                            // Reparenting uses the default worldPositionStays, so pieces keep the
                            // pose the animation gave them.
                            for (int k = 0; k < MaxArr; k++) {

                                // Transfer destination is RubikCube
                                if (iRotate == 0 || iRotate == MaxArr - 1) {
                                    CubeObj[iRotate, k, j].transform.SetParent(RubikCube.transform);
                                } else if (k == 0 || k == MaxArr - 1 || j == 0 || j == MaxArr - 1) {
                                    CubeObj[iRotate, k, j].transform.SetParent(RubikCube.transform);
                                }
                            }
                        }

                       // Temprarily save cube object and color before rotation
                        for (int cy = 0; cy < MaxArr; cy++) {
                            for (int cz = 0; cz < MaxArr; cz++) {
                                if (iRotate == 0 || iRotate == MaxArr - 1 || cz == 0 || cz == MaxArr - 1 || cy == 0 || cy == MaxArr - 1) {
                                    // Only surface cells of the layer are copied; interior cells
                                    // are null and are left alone.
                                    TempCubeObj[cz, cy] = CubeObj[iRotate, cz, cy];
                                    for (int cFace = 0; cFace < 3; cFace++) {
                                        TempCubeColor[cz, cy, cFace] = CubeColor[iRotate, cz, cy, cFace];
                                    }
                                }
                            }
                        }

                        // Clockwise rotation
                        if (RotateCubeAngle > 0f) {
                            for (int ci = 0; ci < MaxArr; ci++) {
                                for (int cj = 0; cj < MaxArr; cj++) {
                                    if (iRotate == 0 || iRotate == MaxArr - 1 || cj == 0 || cj == MaxArr - 1 || ci == 0 || ci == MaxArr - 1) {
                                        // Temp is indexed [y, z] for this x layer, so new (y cj, z
                                        // ci) takes old (y ci, z MaxArr - 1 - cj); for MaxArr 3
                                        // the piece at old (y 0, z 2) lands at (y 0, z 0). The
                                        // mapping in the other branch is its exact inverse.
                                        CubeObj[iRotate, cj, ci] = TempCubeObj[ci, MaxArr - 1 - cj];
                                        for (int cFace = 0; cFace < 3; cFace++) {
                                            CubeColor[iRotate, cj, ci, cFace] = TempCubeColor[ci, MaxArr - 1 - cj, cFace];
                                        }
                                        // A quarter turn about x swaps which of the y and z axes
                                        // each sticker faces, so slots 1 and 2 exchange while the
                                        // x sticker in slot 0 stays; the color codes do not
                                        // change.
                                        int y0 = CubeColor[iRotate, cj, ci, 1];
                                        CubeColor[iRotate, cj, ci, 1] = CubeColor[iRotate, cj, ci, 2];
                                        CubeColor[iRotate, cj, ci, 2] = y0;
                                    }
                                }
                            }

                        // Counterclockwise rotation
                        } else {
                            for (int ci = 0; ci < MaxArr; ci++) {
                                for (int cj = 0; cj < MaxArr; cj++) {
                                    if (iRotate == 0 || iRotate == MaxArr - 1 || cj == 0 || cj == MaxArr - 1 || ci == 0 || ci == MaxArr - 1) {
                                        // New (y cj, z ci) takes old (y MaxArr - 1 - ci, z cj),
                                        // undoing the mapping of the branch above.
                                        CubeObj[iRotate, cj, ci] = TempCubeObj[MaxArr - 1 - ci, cj];
                                        for (int cFace = 0; cFace < 3; cFace++) {
                                            CubeColor[iRotate, cj, ci, cFace] = TempCubeColor[MaxArr - 1 - ci, cj, cFace];
                                        }
                                        int z0 = CubeColor[iRotate, cj, ci, 1];
                                        CubeColor[iRotate, cj, ci, 1] = CubeColor[iRotate, cj, ci, 2];
                                        CubeColor[iRotate, cj, ci, 2] = z0;
                                    }
                                }
                            }
                        }

                        // Entry for undo function
                        if (RotateCubeAngle < 0f) {
                            // The stored angle is the one that reverses this turn once Undo
                            // negates it and SetRotateInformation negates it again:
                            // RotateCubeAngle 90 records -90, Undo passes 90, which animates as
                            // -90.
                            SetUndoList(intRoteteDirection, iRotate, 90f);
                        } else {
                            // SetUndoList runs before intRoteteDirection is cleared because it
                            // receives that value, and SetNextShuffle comes after DoRotateCube is
                            // cleared since it may queue a turn that sets it again.
                            SetUndoList(intRoteteDirection, iRotate, -90f);
                        }

                        // Rotation direction
                        intRoteteDirection = 0;

                        // SE of rotation
                        if (!StartUP.IsMute && isShuffleComplete) {
                            SERotate.Play();
                        }

                        // End rotation
                        DoRotateCube = false;

                        // Setting the next shuffle
                        SetNextShuffle();
                    }
                    break;

                // Rotate around the y-axis
                case 2:

                    // Needs rotation steps
                    if (intRotationStep < MaxRotationStep){
                        RotateCube.transform.Rotate(0, RotateCubeAngle / MaxRotationStep, 0);
                        intRotationStep++;

                    // Finish rotation
                    } else {

                        // Transfer object to RubikCube after the rotation
                        for (int j = 0; j < MaxArr; j++) {
                            for (int k = 0; k < MaxArr; k++) {

                                // Transfer destination is RubikCube
                                if (jRotate == 0 || jRotate == MaxArr - 1) {
                                    CubeObj[k, jRotate, j].transform.SetParent(RubikCube.transform);
                                } else if (k == 0 || k == MaxArr - 1 || j == 0 || j == MaxArr - 1) {
                                    CubeObj[k, jRotate, j].transform.SetParent(RubikCube.transform);
                                }
                            }
                        }

                        // Temprarily save cube object and color before rotation
                        for (int cy = 0; cy < MaxArr; cy++) {
                            for (int cz = 0; cz < MaxArr; cz++) {
                                if (cz == 0 || cz == MaxArr - 1 || jRotate == 0 || jRotate == MaxArr - 1 || cy == 0 || cy == MaxArr - 1) {
                                    // For a y layer Temp is indexed [x, z]; clockwise writes new
                                    // (x cj, z ci) from old (x MaxArr - 1 - ci, z cj).
                                    TempCubeObj[cz, cy] = CubeObj[cz, jRotate, cy];
                                    for (int cFace = 0; cFace < 3; cFace++) {
                                        TempCubeColor[cz, cy, cFace] = CubeColor[cz, jRotate, cy, cFace];
                                    }
                                }
                            }
                        }

                        // Clockwise rotation
                        if (RotateCubeAngle > 0f) {
                            for (int ci = 0; ci < MaxArr; ci++) {
                                for (int cj = 0; cj < MaxArr; cj++) {
                                    if (cj == 0 || cj == MaxArr - 1 || jRotate == 0 || jRotate == MaxArr - 1 || ci == 0 || ci == MaxArr - 1) {
                                        CubeObj[cj, jRotate, ci] = TempCubeObj[MaxArr - 1 - ci, cj];
                                        for (int cFace = 0; cFace < 3; cFace++) {
                                            CubeColor[cj, jRotate, ci, cFace] = TempCubeColor[MaxArr - 1 - ci, cj, cFace];
                                        }
                                        // A quarter turn about y exchanges the x and z stickers,
                                        // slots 0 and 2.
                                        int y0 = CubeColor[cj, jRotate, ci, 0];
                                        CubeColor[cj, jRotate, ci, 0] = CubeColor[cj, jRotate, ci, 2];
                                        CubeColor[cj, jRotate, ci, 2] = y0;
                                    }
                                }
                            }

                        // Counterclockwise rotation
                        } else {
                            for (int ci = 0; ci < MaxArr; ci++) {
                                for (int cj = 0; cj < MaxArr; cj++) {
                                    if (cj == 0 || cj == MaxArr - 1 || jRotate == 0 || jRotate == MaxArr - 1 || ci == 0 || ci == MaxArr - 1) {
                                        CubeObj[cj, jRotate, ci] = TempCubeObj[ci, MaxArr - 1 - cj];
                                        for (int cFace = 0; cFace < 3; cFace++) {
                                            CubeColor[cj, jRotate, ci, cFace] = TempCubeColor[ci, MaxArr - 1 - cj, cFace];
                                        }
                                        int z0 = CubeColor[cj, jRotate, ci, 0];
                                        CubeColor[cj, jRotate, ci, 0] = CubeColor[cj, jRotate, ci, 2];
                                        CubeColor[cj, jRotate, ci, 2] = z0;
                                    }
                                }
                            }
                        }

                        // Entry for undo function
                        if (RotateCubeAngle < 0f) {
                            SetUndoList(intRoteteDirection, jRotate, 90f);
                        } else {
                            SetUndoList(intRoteteDirection, jRotate, -90f);
                        }

                        // Rotation direction
                        intRoteteDirection = 0;

                        // SE of rotation
                        if (!StartUP.IsMute && isShuffleComplete) {
                            SERotate.Play();
                        }

                        // End rotation
                        DoRotateCube = false;

                        // Setting the next shuffle
                        SetNextShuffle();
                    }
                    break;

                // Rotate around the z-axis
                case 3:

                    // Needs rotation steps
                    if (intRotationStep < MaxRotationStep){
                        // For a z layer the grid is indexed [x, y]; clockwise writes new (x ci, y
                        // cj) from old (x cj, y MaxArr - 1 - ci).
                        RotateCube.transform.Rotate(0, 0, RotateCubeAngle / MaxRotationStep);
                        intRotationStep++;

                    // Finish rotation
                    } else {

                        // Transfer object to RubikCube after the rotation
                        for (int j = 0; j < MaxArr; j++) {
                            for (int i = 0; i < MaxArr; i++) {

                                // Transfer destination is RubikCube
                                if (kRotate == 0 || kRotate == MaxArr - 1) {
                                    CubeObj[i, j, kRotate].transform.SetParent(RubikCube.transform);
                                } else if (i == 0 || i == MaxArr - 1 || j == 0 || j == MaxArr - 1) {
                                    CubeObj[i, j, kRotate].transform.SetParent(RubikCube.transform);
                                }
                            }
                        }

                        // Temprarily save cube object and color before rotation
                        for (int cy = 0; cy < MaxArr; cy++) {
                            for (int cz = 0; cz < MaxArr; cz++) {
                                if (cz == 0 || cz == MaxArr - 1 || cy == 0 || cy == MaxArr - 1 || kRotate == 0 || kRotate == MaxArr - 1) {
                                    TempCubeObj[cz, cy] = CubeObj[cz, cy, kRotate];
                                    for (int cFace = 0; cFace < 3; cFace++) {
                                        TempCubeColor[cz, cy, cFace] = CubeColor[cz, cy, kRotate, cFace];
                                    }
                                }
                            }
                        }

                        // Clockwise rotation
                        if (RotateCubeAngle > 0f) {
                            for (int ci = 0; ci < MaxArr; ci++) {
                                for (int cj = 0; cj < MaxArr; cj++) {
                                    if (ci == 0 || ci == MaxArr - 1 || cj == 0 || cj == MaxArr - 1 || kRotate == 0 || kRotate == MaxArr - 1) {
                                        CubeObj[ci, cj, kRotate] = TempCubeObj[cj, MaxArr - 1 - ci];
                                        for (int cFace = 0; cFace < 3; cFace++) {
                                            CubeColor[ci, cj, kRotate, cFace] = TempCubeColor[cj, MaxArr - 1 - ci, cFace];
                                        }
                                        // A quarter turn about z exchanges the x and y stickers,
                                        // slots 0 and 1.
                                        int y0 = CubeColor[ci, cj, kRotate, 0];
                                            CubeColor[ci, cj, kRotate, 0] = CubeColor[ci, cj, kRotate, 1];
                                            CubeColor[ci, cj, kRotate, 1] = y0;
                                    }
                                }
                            }

                        // Counterclockwise rotation
                        } else {
                            for (int ci = 0; ci < MaxArr; ci++) {
                                for (int cj = 0; cj < MaxArr; cj++) {
                                    if (ci == 0 || ci == MaxArr - 1 || cj == 0 || cj == MaxArr - 1 || kRotate == 0 || kRotate == MaxArr - 1) {

                                        // Transform before and after rotation
                                        CubeObj[ci, cj, kRotate] = TempCubeObj[MaxArr - 1 - cj, ci];
                                        for (int cFace = 0; cFace < 3; cFace++) {
                                            CubeColor[ci, cj, kRotate, cFace] = TempCubeColor[MaxArr - 1 - cj, ci, cFace];
                                        }
                                        int z0 = CubeColor[ci, cj, kRotate, 0];
                                        CubeColor[ci, cj, kRotate, 0] = CubeColor[ci, cj, kRotate, 1];
                                        CubeColor[ci, cj, kRotate, 1] = z0;
                                    }
                                }
                            }
                        }

                        // Entry for undo function
                        if (RotateCubeAngle < 0f) {
                            SetUndoList(intRoteteDirection, kRotate, 90f);
                        } else {
                            SetUndoList(intRoteteDirection, kRotate, -90f);
                        }

                        // Rotation direction
                        intRoteteDirection = 0;

                        // SE of rotation
                        if (!StartUP.IsMute && isShuffleComplete) {
                            SERotate.Play();
                        }

                        // End rotation
                        DoRotateCube = false;

                        // Setting the next shuffle
                        SetNextShuffle();
                    }
                    break;
            }
        }
    }

    // Setting the next shuffle
    private void SetNextShuffle () {
        // Acts only during the shuffle and only after the move just finished used all its frames;
        // the last move starts the clock, hides the notice and sets 5 frames per turn for swipes,
        // undo and redo.
        if (!isShuffleComplete && intRotationStep >= MaxRotationStep) {

            // Shuttle is completed
            if (ShuffleCounter >= MaxShuffle) {

                // Shuttle is completed
                isShuffleComplete = true;

                // Start time
                startTime = Time.time;

                // Erase success message
                EraseSuccessMessage();

                // Maximum rotation step
                MaxRotationStep = 5;

                // End of shuttle
                intRoteteDirection = 0;
                DoRotateCube = false;
            } else {
                // Otherwise the next move starts with its own frame count and always with angle
                // 90.
                SetRotateInformation(ShuffleDirection[ShuffleCounter], ShuffleIndex[ShuffleCounter], ShuffleRotationSteps[ShuffleCounter], 90f);
                ShuffleCounter++;
            }
        }
    }

    // Entry for undo function
    private void SetUndoList (int intDirection, int index, float angle) {
        // Swipe turns change the history; other turns (shuffle, undo, redo) only decide whether
        // Redo should show.
        if (isPlayRotation) {
            // At the end of the history the turn is appended; past MaxUndo the oldest goes and
            // indexUndo steps back, e.g. Count 30 and indexUndo 30: appending gives 31, dropping
            // gives 30 with indexUndo 29, and the increment below returns it to 30.
            if (indexUndo >= UndoDirection.Count) {
                UndoDirection.Add(intDirection);
                UndoIndex.Add(index);
                UndoAngle.Add(angle);
                if (UndoDirection.Count > MaxUndo) {
                    UndoDirection.RemoveAt(0);
                    UndoIndex.RemoveAt(0);
                    UndoAngle.RemoveAt(0);
                    indexUndo--;
                }
            } else {
                // After undos, a new turn first discards every redo entry from indexUndo on, e.g.
                // Count 5 and indexUndo 3 removes entries 4 and 3, appends, and ends with Count 4
                // and indexUndo 4.
                for (int cnt = UndoDirection.Count - 1; cnt >= indexUndo ; cnt--) {
                    UndoDirection.RemoveAt(cnt);
                    UndoIndex.RemoveAt(cnt);
                    UndoAngle.RemoveAt(cnt);
                }
                UndoDirection.Add(intDirection);
                UndoIndex.Add(index);
                UndoAngle.Add(angle);

                // Redo process
                RedoButton.enabled = false;
                RedoButton.GetComponent<Image>().enabled = false;
            }

            // Update index
            indexUndo++;

            // Undo process
            UndoButton.enabled = true;
            UndoButton.GetComponent<Image>().enabled = true;

            // Can play rotation
            isPlayRotation = false;
        } else {

            // Undo process
            if (indexUndo < UndoDirection.Count) {
                // After an undo finishes, entries remain from indexUndo on, so Redo is shown;
                // during a new game's shuffle the lists are empty and it stays hidden.
                RedoButton.enabled = true;
                RedoButton.GetComponent<Image>().enabled = true;
            }
        }
    }

    // Check face of Rubik cube
    private void CheckFace () {

        // When rotation is finish
        if (intRotationStep >= MaxRotationStep) {

            // Number for all color
            int objSum = MaxArr * MaxArr;

            // Color
            int[] arrR1 = new int[objSum];
            // The step test above skips frames where a turn is mid-animation; CubeColor only
            // changes when a turn finishes.
            int[] arrR2 = new int[objSum];
            int[] arrG1 = new int[objSum];
            int[] arrG2 = new int[objSum];
            int[] arrB1 = new int[objSum];
            int[] arrB2 = new int[objSum];

            // Initialize index
            int iR1 = 0, iR2 = 0, iG1 = 0, iG2 = 0, iB1 = 0, iB2 = 0;

            // Get all color
            for (int j = 0; j < MaxArr; j++) {
                // arrR1 and arrR2 get slot 0 of pieces with i 0 or MaxArr - 1, arrG1 and arrG2
                // slot 1 of pieces with k 0 or MaxArr - 1, arrB1 and arrB2 slot 2 of pieces with j
                // 0 or MaxArr - 1; interior cells match no test, so each array fills exactly
                // MaxArr² values.
                for (int k = 0; k < MaxArr; k++) {
                    for (int i = 0; i < MaxArr; i++) {
                        for (int cFace = 0; cFace < 3; cFace++) {
                    
                            // Color of each six faces
                            if (i == 0 && cFace == 0) {
                                arrR1[iR1] = CubeColor[i, k, j, cFace];
                                iR1++;
                            } else if (i == MaxArr - 1 && cFace == 0) {
                                arrR2[iR2] = CubeColor[i, k, j, cFace];
                                iR2++;
                            } else if (k == 0 && cFace == 1) {
                                arrG1[iG1] = CubeColor[i, k, j, cFace];
                                iG1++;
                            } else if (k == MaxArr - 1 && cFace == 1) {
                                arrG2[iG2] = CubeColor[i, k, j, cFace];
                                iG2++;
                            } else if (j == 0 && cFace == 2) {
                                arrB1[iB1] = CubeColor[i, k, j, cFace];
                                iB1++;
                            } else if (j == MaxArr - 1 && cFace == 2) {
                                arrB2[iB2] = CubeColor[i, k, j, cFace];
                                iB2++;
                            }
                        }
                    }
                }
            }

            // Clear checking flag
            bool chkFace = false;

            // Comparison all array wheter it is cleared
            for (int cnt = 1; cnt < objSum; cnt++) {
                // Solved means each face holds a single code; faces are not compared with each
                // other. The loop stops at the first mismatch and sets chkFace only on reaching
                // the last index, e.g. MaxArr 2 compares indices 1 to 3.
                if (arrR1[cnt] != arrR1[cnt - 1]) break;
                if (arrR2[cnt] != arrR2[cnt - 1]) break;
                if (arrG1[cnt] != arrG1[cnt - 1]) break;
                if (arrG2[cnt] != arrG2[cnt - 1]) break;
                if (arrB1[cnt] != arrB1[cnt - 1]) break;
                if (arrB2[cnt] != arrB2[cnt - 1]) break;
                if (cnt == objSum - 1) chkFace = true;  // Successful
            }

            // Display result when it is successful
            if (chkFace) {

                // Set game over
                isGameOver = true;

                // Game operation time
                timeGameOver = Time.time;

                // Display success message
                DispSuccessMessage("Success!", "六面完成！");

                // Display fireworks
                DispFirework();
                // The first burst is shown here, so the counter starts at 1 and Update adds the
                // rest.
                intFireworksCounter = 1;
            }
        }
    }

    // BACK button clicked
    public void BackButton_Clicked () {
        // A solved cube's save is deleted and its flag cleared so the next Play starts a new game;
        // otherwise the state is saved so it can be resumed.
        if (isGameOver) {
            File.Delete(RubikCubeFile);
            IsRubikCubeFileExist = false;
        } else {
            WriteRubikCubeFile();
        }
        SceneManager.LoadScene("StartUP");
    }

    // STRATEGY button clicked
    public void StrategyButton_Clicked () {
        // Same save-or-delete rule as the Back button before leaving.
        if (isGameOver) {
            File.Delete(RubikCubeFile);
            IsRubikCubeFileExist = false;
        } else {
            WriteRubikCubeFile();
        }
        // StrategyNo 0 opens Strategy after storing "Play" in Strategy.FormerScene; any other
        // value opens Technique.
        if (Technique.StrategyNo == 0) {
            Strategy.FormerScene = "Play";
            SceneManager.LoadScene("Strategy");
        } else {
            SceneManager.LoadScene("Technique");
        }
    }

    // UNDO button clicked
    public void UndoButton_Clicked () {
        // Ignored while a turn runs; indexUndo drops first so it points at the entry to reverse,
        // e.g. 1 becomes 0 and hides Undo, and the negated stored angle turns the layer opposite
        // to the original.
        if (intRoteteDirection == 0) {
            indexUndo--;
            if (indexUndo <= 0 ) {
                UndoButton.enabled = false;
                UndoButton.GetComponent<Image>().enabled = false;
            }
            SetRotateInformation(UndoDirection[indexUndo], UndoIndex[indexUndo], MaxRotationStep, -UndoAngle[indexUndo]);
        }
    }

    // REDO button clicked
    public void RedoButton_Clicked () {
        if (intRoteteDirection == 0) {
            // Replays the entry at indexUndo with its stored angle, which SetRotateInformation
            // negates back to the original direction: a recorded -90 animates as 90.
            SetRotateInformation(UndoDirection[indexUndo], UndoIndex[indexUndo], MaxRotationStep, UndoAngle[indexUndo]);
            indexUndo++;
            // Redo hides once no entries remain past indexUndo; Undo always shows since at least
            // one entry is applied.
            if (indexUndo >= UndoDirection.Count) {
                RedoButton.enabled = false;
                RedoButton.GetComponent<Image>().enabled = false;
            }
            UndoButton.enabled = true;
            UndoButton.GetComponent<Image>().enabled = true;
        }
    }

    // Change to English
    private void ChangeToEnglish () {
        BackButton.GetComponentInChildren<Text>().text = "Start\r\nScene";
        // StrategyNo 0 means no strategy chosen; otherwise StrategyArr[StrategyNo - 1] names it on
        // the button.
        if (Technique.StrategyNo == 0) {
            StrategyButton.GetComponentInChildren<Text>().text = "Select\r\nStrategy";
        } else {
            StrategyButton.GetComponentInChildren<Text>().text = "Strategy\r\n" + Technique.StrategyArr[Technique.StrategyNo - 1];
        }
    }

    // Change to Japanese
    private void ChangeToJapanese () {
        BackButton.GetComponentInChildren<Text>().text = "スタート\r\n画面";
        if (Technique.StrategyNo == 0) {
            StrategyButton.GetComponentInChildren<Text>().text = "攻略法\r\n選択";
        } else {
            StrategyButton.GetComponentInChildren<Text>().text = "攻略法\r\n" + Technique.StrategyArr[Technique.StrategyNo - 1];
        }
    }

    // Display success message
    private void DispSuccessMessage (string strMwessageE, string strMessageJ) {
        // Uses the English text when the language is English, otherwise the Japanese one, and
        // shows the banner.
        if (StartUP.Language == InformationGetter.English) {
            SuccessText.text = strMwessageE;
        } else {
            SuccessText.text = strMessageJ;
        }
        SuccessImage.enabled = true;
    }

    // Erase success message
    private void EraseSuccessMessage () {
        SuccessText.text = string.Empty;
        SuccessImage.enabled = false;
    }

    // Display fireworks
    private void DispFirework () {

        // Calculate ramdom vector
        float dx = 0f, dy = 0f, dz = 0f;
        // Each size has its own random x and depth range and a fixed height; any other kind leaves
        // the firework at the origin.
        switch (GameKind) {
            case "2x2x2":
                dx = UnityEngine.Random.Range(-5f, 5f);
                dy = -3f;
                dz = UnityEngine.Random.Range(20f, 37f);
                break;
            case "3x3x3":
                dx = UnityEngine.Random.Range(-7f, 7f);
                dy = 0f;
                dz = UnityEngine.Random.Range(20f, 35f);
                break;
            case "4x4x4":
                dx = UnityEngine.Random.Range(-9f, 9f);
                dy = 5f;
                dz = UnityEngine.Random.Range(5f, 25f);
                break;
        }
        Firework.transform.position = new Vector3(dx, dy, dz);

        // Play fireworks
        ParticleSystem sparkle = Firework.GetComponent("ParticleSystem") as ParticleSystem;
        sparkle.Play();

        // SE of fireworks
        if (!StartUP.IsMute) {
            SEFirework.Play();
        }
    }

    // SOUND button clicked
    public void SoundButton_Clicked () {
        // Sets mute and swaps the visible button to MuteButton; MuteButton_Clicked does the
        // reverse.
        StartUP.IsMute = true;
        SoundButton.enabled = false;
        SoundButton.GetComponent<Image>().enabled = false;
        MuteButton.enabled = true;
        MuteButton.GetComponent<Image>().enabled = true;
    }

    // MUTE button clicked
    public void MuteButton_Clicked () {
        StartUP.IsMute = false;
        SoundButton.enabled = true;
        SoundButton.GetComponent<Image>().enabled = true;
        MuteButton.enabled = false;
        MuteButton.GetComponent<Image>().enabled = false;
    }

    // Write Rubik cube status in the file
    private void WriteRubikCubeFile () {
        // Any failure is swallowed; IsRubikCubeFileExist is set only after every line has been
        // written.
        try {
            // The file is overwritten with ScoreTime, the cube's Euler angles as x,y,z, one line
            // of three slot values per surface piece in j, k, i loop order (8, 26 or 56 lines for
            // sizes 2, 3 and 4), then one line per applied history entry.
            using (StreamWriter sw = new StreamWriter(RubikCubeFile, false, Encoding.UTF8)) {
                sw.WriteLine(ScoreTime.ToString());
                sw.WriteLine(RubikCube.transform.eulerAngles.x.ToString() + "," +
                             RubikCube.transform.eulerAngles.y.ToString() + "," +
                             RubikCube.transform.eulerAngles.z.ToString());
                for (int j = 0; j < MaxArr; j++) {
                    for (int k = 0; k < MaxArr; k++) {
                        for (int i = 0; i < MaxArr; i++) {
                            if (i == 0 || i == MaxArr - 1 || k == 0 || k == MaxArr - 1 || j == 0 || j == MaxArr - 1) {
                                sw.WriteLine(CubeColor[i, k, j, 0].ToString() + "," + 
                                             CubeColor[i, k, j, 1].ToString() + "," + 
                                             CubeColor[i, k, j, 2].ToString());
                            }
                        }
                    }
                }
                // Only entries below indexUndo are saved, so undone turns cannot be redone after
                // resuming.
                for (int cnt = 0; cnt < indexUndo; cnt++) {
                    sw.WriteLine(UndoDirection[cnt].ToString() + "," + UndoIndex[cnt].ToString() + "," + UndoAngle[cnt].ToString());
                }
                IsRubikCubeFileExist = true;
            }
        } catch {
        }
    }

    // Read Rubik cube status from file
    private void ReadRubikCubeFile() {
        string buf = string.Empty;
        try {
            using (StreamReader sr = new StreamReader(RubikCubeFile, Encoding.UTF8)) {
                // Lines must be read in WriteRubikCubeFile's order; a missing line or bad number
                // throws, is caught, and keeps whatever was loaded before it.
                buf = sr.ReadLine().Trim();
                initScoreTime = float.Parse(buf);
                buf = sr.ReadLine().Trim();
                string[] bufarr = buf.Split(',');
                // Fewer than three fields leaves the orientation CreateRubikCube set.
                if (bufarr.Length > 2) {
                    RubikCube.transform.eulerAngles = new Vector3(float.Parse(bufarr[0]), float.Parse(bufarr[1]), float.Parse(bufarr[2]));
                }
                for (int j = 0; j < MaxArr; j++) {
                    for (int k = 0; k < MaxArr; k++) {
                        for (int i = 0; i < MaxArr; i++) {
                            if (i == 0 || i == MaxArr - 1 || k == 0 || k == MaxArr - 1 || j == 0 || j == MaxArr - 1) {
                                // The loop order and boundary test match the writer, so each line
                                // lands on the same piece; a line with fewer than three fields
                                // leaves that piece at 0.
                                buf = sr.ReadLine().Trim();
                                string[] arr = buf.Split(',');
                                if (arr.Length > 2) {
                                    CubeColor[i, k, j, 0] = int.Parse(arr[0]);
                                    CubeColor[i, k, j, 1] = int.Parse(arr[1]);
                                    CubeColor[i, k, j, 2] = int.Parse(arr[2]);
                                }
                            }
                        }
                    }
                }
                // Remaining lines rebuild the history; every loaded entry counts as applied, so
                // indexUndo equals their count and Redo stays hidden.
                indexUndo = 0;
                while (sr.Peek() >= 0) {
                    buf = sr.ReadLine().Trim();
                    string[] arrIU = buf.Split(',');
                    if (arrIU.Length > 2) {
                        UndoDirection.Add(int.Parse(arrIU[0]));
                        UndoIndex.Add(int.Parse(arrIU[1]));
                        UndoAngle.Add(float.Parse(arrIU[2]));

                        // Index of undo
                        indexUndo++;
                    }
                }

                // Can undo use button
                if (indexUndo > 0) {
                    UndoButton.enabled = true;
                    UndoButton.GetComponent<Image>().enabled = true;
                }
            }
        } catch {
        }
    }
}
