/*
 * Runs a one- or two-player side-scrolling runner on the XNA framework, in which each player
 * dodges scrolling hurdles and walls until their lives run out, and the best distance per level is
 * kept. A set of boolean flags picks the current screen, and Update and Draw test these flags
 * block by block in a similar order. The blocks are plain ifs, so a flag set by an earlier block
 * can let a later block run in the same frame. On gameplay frames Update calls generateObstacle,
 * moveObstacles, checkCollisions and incrementSpeed. ResetEverything returns to the title menu and
 * saves the three bests through SaveGame, and LoadGame reads them back after the splash screens.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Hurdle_Turtle_LP1
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        Rectangle viewportRect;
        SpriteBatch spriteBatch;
        SpriteFont font;

        //flags
        bool flagSelectedStorage = false;
        /// <summary>
        /// Starts true, so the first Update begins the storage-device prompt under the first splash
        /// screen. It stays true until that prompt has completed and a further 200 frames have
        /// passed; then the second splash takes over.
        /// </summary>
        bool flagSplashPrivanix = true;
        bool flagSplashTaldaria = false;
        /// <summary>
        /// A screen block runs only when its own flag is set and the other flags in its test are
        /// clear. For example, gameplay needs flagGameplay set and flagPaused, flagMenu,
        /// flagHiScores and flagCredits all clear.
        /// </summary>
        bool flagGameplay = false;
        bool flagMenu = false;
        bool flagPlayerSelect = false;
        bool flagLevelSelect = false;
        bool flagGameOver = false;
        /// <summary>
        /// Set for P2 in the same way flagGameOver is set for P1. A run ends when both are set in
        /// two-player mode, or when flagGameOver alone is set in one-player mode.
        /// </summary>
        bool flagGameOver2 = false;
        bool flagHiScores = false;
        bool flagCredits = false;
        bool flag8bit = false;
        /// <summary>
        /// There is one of these per level, and each starts true. ResetEverything never sets them
        /// back, so a level's instructions appear only on the first run of that level after
        /// start-up. While the flag is set, distance, obstacles and P1 jumps are held.
        /// </summary>
        bool flagHowToPlay = true;
        bool flagHowToPlay2 = true;
        bool flagHowToPlay3 = true;
        bool flagPaused = false;
        /// <summary>
        /// Makes the level track start once per run, on the first frame the instructions are
        /// closed. ResetEverything clears it so the next run starts its track again.
        /// </summary>
        bool flagMusicPlaying = false;
        /// <summary>
        /// The end-of-run block runs on every frame of its 200-frame wait. This flag makes it stop
        /// the music and play soundGameOver only on the first of those frames.
        /// </summary>
        bool flagGameOverPlaying = false;

        //controller flags
        bool flagControllerLockedIn = false;
        /// <summary>
        /// Set only outside trial mode, and only for a pad other than controllingPlayer.
        /// flag2Player is switched on at the same time.
        /// </summary>
        bool flagController2LockedIn = false;

        //jump flags
        bool flagJumping = false;
        /// <summary>
        /// A jump has two phases. While flagJumping is set, the sprite rises 6 px per frame for 20
        /// frames; then flagFalling brings it down 6 px per frame as countJump counts back to 0. A
        /// jump therefore lasts 40 frames and peaks 120 px above its start. The shadow does not
        /// rise, which is why checkCollisions can ignore hurdles during either phase.
        /// </summary>
        bool flagJumping2 = false;
        bool flagFalling = false;
        bool flagFalling2 = false;
        //2 player mode flag
        bool flag2Player = false;

        //invincibility flags
        bool flagInvinsible = false;
        /// <summary>
        /// While an invincibility flag is set, checkCollisions skips that player's tests and counts
        /// countInvinsible or countInvinsible2 down from 200. Draw passes true as the last
        /// DrawFrame argument for that player.
        /// </summary>
        bool flagInvinsible2 = false;

        //character hit flags
        bool flagsmack = false;
        /// <summary>
        /// Smack comes from a wall or top wall and trip from a hurdle. While either flag is set,
        /// that player's input is ignored, and moveObstacles carries the player off to the left,
        /// where the life is taken.
        /// </summary>
        bool flagtrip = false;
        bool flagsmack2 = false;
        bool flagtrip2 = false;

        //kids mode flag
        bool flagKidsMode = false;
        
        //integers
        int distance = 0; //distance run P1
        /// <summary>
        /// Copied from the shared distance on each counted frame until this player's game over,
        /// then frozen. In two-player mode the survivor's score keeps rising past the other's.
        /// ResetEverything leaves it as is, which is how the title menu can show the last run.
        /// </summary>
        int score = 0; //score P1
        int score2 = 0; //score P2
        /// <summary>
        /// Counts frames down to the next metre: at 0, distance rises by 1 and countMeter restarts
        /// from topMeter. With topMeter at 100 that is one metre per 100 frames; at the last speed
        /// tier, 24, it is one metre per 24 frames.
        /// </summary>
        int countMeter = 100;
        int topMeter = 100;
        /// <summary>
        /// A hit while lives is above 0 starts a trip or smack, and the life is subtracted only
        /// when the player has been carried off screen. With 3 lives, the fourth hit ends the run.
        /// Each loss hides Shells[lives], which stays within 0 to 2.
        /// </summary>
        int lives = 3; //P1
        int lives2 = 3; //P2
        /// <summary>
        /// Raised during play whenever a level-1 score passes it outside kids mode. It reaches
        /// storage only when ResetEverything calls SaveGame.
        /// </summary>
        public int hiscore = 50; //the hiscore of first level (NORMAL) since there may be issues with saving hiscores, the scores are set to at least 50 meters
        public int hiscore2 = 50; //the hiscore of the 2nd level (HARD) same as previous description
        public int hiscore3 = 50; //the hiscore of the 3rd level (INSANE) same as previous description
        /// <summary>
        /// Set only by the level select screen and not reset by ResetEverything. Besides the
        /// running level, it therefore decides which best the title menu shows, which track is
        /// stopped, and which sprites Draw uses. Valid values are 1 to 3.
        /// </summary>
        int level = 1; //currently the level the player is on
        int selectorpos = 1; //current position of the selector (1 = level 1, 2 = level 2, 3 = level3)
        int countJump = 0; //used to offset the "jump arc" of P1
        int countJump2 = 0; //"" P2
        /// <summary>
        /// Shared by both splash waits and the end-of-run wait. Each user counts it down and puts
        /// it back to 200 when it hits 0, and ResetEverything also restores it, so a new wait
        /// always starts from 200.
        /// </summary>
        int countTransition = 200; //used for transitions
        /// <summary>
        /// Set to 50 after each toggle and counted down once per menu frame. Holding the combo
        /// therefore flips kids mode at most once every 50 frames.
        /// </summary>
        int countKidsMode = 50; //limiter for kids mode so it doesnt flicker constantly, sensitive control presses
        int countInvinsible = 200; //time limit for being invinsible from a "hit"
        int countInvinsible2 = 200; //"" P2
        /// <summary>
        /// Decremented once per gameplay frame while the instructions are closed. It is compared
        /// with topGenerate in incrementSpeed to time the speed-up sound.
        /// </summary>
        int countGenerate = 100; //used to cound down to generate a new obstace
        int topGenerate = 100; //used in conjunction with the above. The above gets reset with the value of this
        /// <summary>
        /// Drives both the first-four-hurdles rule in generateObstacle and the exact-match
        /// thresholds in incrementSpeed. It rises by exactly 1 per spawn, so no threshold is
        /// skipped.
        /// </summary>
        int countObstacles = 0; //count how many obstacles we've made so we know when to speed them up
        /// <summary>
        /// Added to the frame's elapsed seconds for the two running animations. At 60 frames a
        /// second, elapsed is about 0.0167, so a footspeed of 0.07 passes about 0.0867 to
        /// UpdateFrame, roughly five times the plain value.
        /// </summary>
        float footspeed = 0f; //increase animation speed of the feet based on this value
        int countObType = 0; //counter random between 1 and 3 to know which obstactle to make
        //these are index limiters so the flags dont go out of array bounds
        int countWall = 0;
        int countTopWall = 0;
        int countHurdle = 0;
        Random rand = new Random(); //used for random obstacles

        /// <summary>
        /// Multiplies the 6 px base step of obstacles, ground lines and carried-off players: 1
        /// gives 6 px per frame, and the top tier of 4.5 gives 27 px. The far parallax layers
        /// ignore it and always move 2 px.
        /// </summary>
        float speedFactor = 1f; //applied to the movement values of objects. Gets bigger towards end game, making them move faster
        /// <summary>
        /// Only Y is read, as a fraction of the viewport height: 0.01 × 720 = 7.2. With the +30,
        /// +60 and +90 offsets in Draw, the menu lines land near y 37, 67 and 97.
        /// </summary>
        Vector2 hiscoreDrawPoint = new Vector2(0.16f, 0.01f); //Title screen; Which score to draw (BEST: DISTANCE for overall high score)
        /// <summary>
        /// 0.861 × 720 is about 620, so with Draw's +30 offset the in-game best line sits near y
        /// 650, level with scoreDrawPoint.
        /// </summary>
        Vector2 ingamehiscoreDrawPoint = new Vector2(0.16f, 0.861f); //In-Game; which score (BEST: for each level based high score)
        Vector2 scoreDrawPoint = new Vector2(100f, 650f); //where to draw player #1 score
        Vector2 score2DrawPoint = new Vector2(824f, 650f); //where to draw player #2 score
        Vector2 gameoverDrawPoint = new Vector2(100f, 50f); //where to draw game over 
        Vector2 gameover2DrawPoint = new Vector2(1016f, 50f); //"" P2 game over

        //this is a color that is applied during a hit (makes the shadow semi-transparent, actually faked by white color)
        Color transparent = new Color(255, 255, 255, 98);

        //game objects
        GameObject menu;
        GameObject menuTrial;
        GameObject black;
        GameObject blacktrial;
        GameObject levelselect;
        GameObject levelselectTrial;
        GameObject credits;
        GameObject Series8bit;
        GameObject gameover;
        GameObject splashPrivanix;
        GameObject splashTaldaria;
        GameObject pressStart;
        GameObject selected;
        GameObject pressStart2;
        GameObject selected2;
        GameObject wait;
        GameObject pressA;
        GameObject pressY;
        GameObject howtoplay;
        GameObject howtoplayB;
        GameObject howtoplayC;
        GameObject pause;
        GameObject background;
        GameObject backgroundB;
        GameObject backgroundC;
        GameObject StreetLines;
        GameObject StreetLines2;
        GameObject TableLegs;
        GameObject TableLegs2;
        GameObject range;
        GameObject range2;
        GameObject forest;
        GameObject forest2;
        GameObject volcanoes;
        GameObject volcanoes2;
        GameObject sun;
        GameObject moon;
        GameObject shadow;
        GameObject shadow2;
        GameObject turtletrip;
        GameObject turtlesmack;
        GameObject girdletrip;
        GameObject girdlesmack;

        /// <summary>
        /// These four are neither pooled nor moved. On levels 2 and 3, Draw paints Log or Rex at
        /// each hurdle slot's position, and Deer or Threehorn at each wall and top wall slot's
        /// position.
        /// </summary>
        GameObject Log;
        GameObject Deer;
        GameObject Rex;
        GameObject Threehorn;

        //animated textures
        AnimatedTexture turtle;
        /// <summary>
        /// turtle and girdle are the P1 and P2 running animations, and jumping and jumping2 their
        /// mid-air animations. Where each player is, for drawing and movement, is held in
        /// turtle.Position and girdle.Position.
        /// </summary>
        AnimatedTexture girdle;
        AnimatedTexture jumping;
        AnimatedTexture jumping2;
        AnimatedTexture selector;

        //sound objects/effects
        SoundEffect music;
        /// <summary>
        /// One looped instance per level: instMusic for level 1, instMusic2 for 2, instMusic3 for
        /// 3. Every Play, Pause, Resume and Stop call picks the instance by level.
        /// </summary>
        SoundEffectInstance instMusic;
        SoundEffect music2;
        SoundEffectInstance instMusic2;
        SoundEffect music3;
        SoundEffectInstance instMusic3;

        SoundEffect soundStart;
        SoundEffect soundSelect;
        SoundEffect soundBuzz;
        SoundEffect soundJump;
        SoundEffect soundCollide;
        SoundEffect soundSpeedUp;
        SoundEffect soundHTGO;
        SoundEffect soundGameOver;
        SoundEffect soundKMOff;
        SoundEffect soundKMOn;

        //some objects that store states of player controllers
        GamePadState previousGamePadState = GamePad.GetState(PlayerIndex.One);
        /// <summary>
        /// Edge detection counts a press when the current state is Pressed and the stored one
        /// Released. Every screen block ends by copying the current states into these fields. A
        /// press handled by one block is then seen as held by any later block in the same frame, so
        /// it is not acted on twice.
        /// </summary>
        GamePadState previousGamePadState2 = GamePad.GetState(PlayerIndex.Two);

        //controllers
        PlayerIndex controllingPlayer;
        /// <summary>
        /// Both keep their default value, PlayerIndex.One, until player select assigns them. Before
        /// any lock-in, gamePadState and gamePadState2 both read the first pad.
        /// </summary>
        PlayerIndex controllingPlayer2;

        SignedInGamer gamer;
        SignedInGamer gamer2;

        /// <summary>
        /// Holds the pending storage-device selector started on the first splash. It is read only
        /// after flagSelectedStorage is set, which happens in the same step that assigns it.
        /// </summary>
        IAsyncResult result;

        /// <summary>
        /// When this is null or disconnected, LoadGame returns 50 and SaveGame and CreateSave do
        /// nothing.
        /// </summary>
        StorageDevice device;

        //array of walls to generate
        GameObject[] Walls = new GameObject[4];
        /// <summary>
        /// Each pool has four slots, matching the wrap after index 3 in generateObstacle. Slots are
        /// never removed; they keep scrolling left until a later spawn moves them back to x 1350.
        /// </summary>
        GameObject[] TopWalls = new GameObject[4];
        GameObject[] Hurdles = new GameObject[4];
        /// <summary>
        /// Three per player, matching the starting lives. Draw shows a shell only while its alive
        /// field is true.
        /// </summary>
        GameObject[] Shells = new GameObject[3]; //3 shells for each player
        GameObject[] Shells2 = new GameObject[3];

        /// <summary>
        /// Requests a 1280×720 back buffer before the graphics device exists. It also creates the
        /// five animated textures with placeholder values, so LoadContent can call Load on them.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            //so in debug, we aren't FULL screen
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.ApplyChanges();

            //these are dealt with in the player select
            turtle = new AnimatedTexture(Vector2.Zero, 0f, 1f, 0f);
            jumping = new AnimatedTexture(Vector2.Zero, 0f, 1f, 0f);

            girdle = new AnimatedTexture(Vector2.Zero, 0f, 1f, 0f);
            jumping2 = new AnimatedTexture(Vector2.Zero, 0f, 1f, 0f);

            selector = new AnimatedTexture(Vector2.Zero, 0f, 1f, 0f);


            // The Guide, SignedInGamer and presence calls made throughout Update rely on this
            // gamer services component being registered.
            Components.Add(new GamerServicesComponent(this));

        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }


        /// <summary>
        /// Load your graphics content.
        /// </summary>
        protected override void LoadContent()
        {
            //needed to draw things later
            spriteBatch = new SpriteBatch(GraphicsDevice);

            //create new object with the background image, Title/Menu screen
            menu = new GameObject(Content.Load<Texture2D>(@"Backgrounds/menu"));
            // Full-screen images are centred at half the viewport, which is (640, 360) at
            // 1280×720. These positions are computed once, here.
            menu.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            menuTrial = new GameObject(Content.Load<Texture2D>(@"Backgrounds/menuTrial"));
            menuTrial.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            black = new GameObject(Content.Load<Texture2D>(@"Backgrounds/black"));
            black.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            blacktrial = new GameObject(Content.Load<Texture2D>(@"Backgrounds/blacktrial"));
            blacktrial.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            levelselect = new GameObject(Content.Load<Texture2D>(@"Backgrounds/levelselect"));
            levelselect.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            levelselectTrial = new GameObject(Content.Load<Texture2D>(@"Backgrounds/levelselectTrial"));
            levelselectTrial.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            
            credits = new GameObject(Content.Load<Texture2D>(@"Backgrounds/Credits"));
            credits.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            
            Series8bit = new GameObject(Content.Load<Texture2D>(@"Backgrounds/8bitSeries"));
            Series8bit.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            
            gameover = new GameObject(Content.Load<Texture2D>(@"Backgrounds/gameover"));
            gameover.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            
            splashPrivanix = new GameObject(Content.Load<Texture2D>(@"Backgrounds/splashPrivanix"));
            splashPrivanix.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            
            splashTaldaria = new GameObject(Content.Load<Texture2D>(@"Backgrounds/splashTaldaria"));
            splashTaldaria.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            
            pressStart = new GameObject(Content.Load<Texture2D>(@"Sprites/1pPressStart"));
            // The P1 prompts sit at a quarter of the width (320) and the P2 prompts at width minus
            // a quarter (960), so the two columns mirror each other about the centre.
            pressStart.position = new Vector2(graphics.GraphicsDevice.Viewport.Width/4, graphics.GraphicsDevice.Viewport.Height/2);
            
            pressStart2 = new GameObject(Content.Load<Texture2D>(@"Sprites/2pPressStart"));
            pressStart2.position = new Vector2(graphics.GraphicsDevice.Viewport.Width-graphics.GraphicsDevice.Viewport.Width/4, graphics.GraphicsDevice.Viewport.Height/2);
            
            selected = new GameObject(Content.Load<Texture2D>(@"Sprites/1pSelected"));
            selected.position = new Vector2(graphics.GraphicsDevice.Viewport.Width/4, graphics.GraphicsDevice.Viewport.Height/2);
            
            selected2 = new GameObject(Content.Load<Texture2D>(@"Sprites/2pSelected"));
            selected2.position = new Vector2(graphics.GraphicsDevice.Viewport.Width-graphics.GraphicsDevice.Viewport.Width/4, graphics.GraphicsDevice.Viewport.Height/2);
            
            wait = new GameObject(Content.Load<Texture2D>(@"Sprites/2pWait"));
            wait.position = new Vector2(graphics.GraphicsDevice.Viewport.Width-graphics.GraphicsDevice.Viewport.Width/4, graphics.GraphicsDevice.Viewport.Height/2);
            
            pressA = new GameObject(Content.Load<Texture2D>(@"Sprites/1pPressA"));
            pressA.position = new Vector2(graphics.GraphicsDevice.Viewport.Width/2, 663);

            pressY = new GameObject(Content.Load<Texture2D>(@"Sprites/buttonUnlockMe"));
            pressY.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, 540);
            
            //the backgrounds that react to a touching speed factor
            background = new GameObject(Content.Load<Texture2D>(@"Backgrounds/Background"));
            background.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            backgroundB = new GameObject(Content.Load<Texture2D>(@"Backgrounds/BackgroundB"));
            backgroundB.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            backgroundC = new GameObject(Content.Load<Texture2D>(@"Backgrounds/BackgroundC"));
            backgroundC.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            StreetLines = new GameObject(Content.Load<Texture2D>(@"Backgrounds/StreetLines"));
            StreetLines.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            
            StreetLines2 = new GameObject(Content.Load<Texture2D>(@"Backgrounds/StreetLines"));
            // The second copy starts at 1920, one screen width (1280) to the right of the first
            // copy at 640. As both scroll left, Update wraps each back to 1920 once it passes
            // -639, so the pair keeps the screen covered.
            StreetLines2.position = new Vector2(1920, graphics.GraphicsDevice.Viewport.Height / 2);
            
            TableLegs = new GameObject(Content.Load<Texture2D>(@"Backgrounds/TableLegs"));
            TableLegs.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            
            TableLegs2 = new GameObject(Content.Load<Texture2D>(@"Backgrounds/TableLegs"));
            TableLegs2.position = new Vector2(1920, graphics.GraphicsDevice.Viewport.Height / 2);

            //parallax backgrounds
            range = new GameObject(Content.Load<Texture2D>(@"Sprites/Range"));
            range.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, 210);
            
            range2 = new GameObject(Content.Load<Texture2D>(@"Sprites/Range"));
            range2.position = new Vector2(1920, 210);
            
            forest = new GameObject(Content.Load<Texture2D>(@"Sprites/Trees"));
            forest.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, 100);
            
            forest2 = new GameObject(Content.Load<Texture2D>(@"Sprites/Trees"));
            forest2.position = new Vector2(1920, 100);
            
            volcanoes = new GameObject(Content.Load<Texture2D>(@"Sprites/NeenoTeenos"));
            volcanoes.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            
            volcanoes2 = new GameObject(Content.Load<Texture2D>(@"Sprites/NeenoTeenos"));
            volcanoes2.position = new Vector2(1920, graphics.GraphicsDevice.Viewport.Height / 2);
            
            howtoplay = new GameObject(Content.Load<Texture2D>(@"Sprites/howtoplay"));
            howtoplay.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            
            howtoplayB = new GameObject(Content.Load<Texture2D>(@"Sprites/howtoplayB"));
            howtoplayB.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            
            howtoplayC = new GameObject(Content.Load<Texture2D>(@"Sprites/howtoplayC"));
            howtoplayC.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            
            pause = new GameObject(Content.Load<Texture2D>(@"Backgrounds/pause"));
            pause.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            sun = new GameObject(Content.Load<Texture2D>(@"Sprites/Sun"));
            sun.position = new Vector2(1080, 100);
            
            moon = new GameObject(Content.Load<Texture2D>(@"Sprites/Moon"));
            moon.position = new Vector2(1080, 100);

            //doing this with a for loop makes it easier to create multiple walls to obstruct the player
            for (int i = 0; i < Walls.Length; i++) 
            {
                // Every pool slot starts parked at (1500, -500), right of and above the visible
                // area, until generateObstacle moves it to its spawn point.
                Walls[i] = new GameObject(Content.Load<Texture2D>(@"Sprites/Wall"));
                Walls[i].position = new Vector2(1500, -500);
                Walls[i].alive = false;
            }

            for (int i = 0; i < TopWalls.Length; i++)
            {
                TopWalls[i] = new GameObject(Content.Load<Texture2D>(@"Sprites/TopWall"));
                TopWalls[i].position = new Vector2(1500, -500);
                TopWalls[i].alive = false;
            }
            //the deer and threehorn outside of the array of walls since we don't want to generate them randomly
            Deer = new GameObject(Content.Load<Texture2D>(@"Sprites/Deer"));
            Deer.position = new Vector2(1500, -500);

            Threehorn = new GameObject(Content.Load<Texture2D>(@"Sprites/Threehorn"));
            Threehorn.position = new Vector2(1500, -500);

            //array pof Hurdles to generate
            for (int i = 0; i < Hurdles.Length; i++)
            {
                Hurdles[i] = new GameObject(Content.Load<Texture2D>(@"Sprites/Hurdle"));
                Hurdles[i].position = new Vector2(1500, -500);
                Hurdles[i].alive = false;
            }

            Log = new GameObject(Content.Load<Texture2D>(@"Sprites/Log"));
            Log.position = new Vector2(1500, -500);

            Rex = new GameObject(Content.Load<Texture2D>(@"Sprites/T-Rex"));
            Rex.position = new Vector2(1500, -500);

            //array of shells (can have multiple representing LIVES in the game)
            for (int i = 0; i < Shells.Length; i++) 
            {
                // Places the shells 96 px apart from x 128: at 128, 224 and 320.
                int shelldistance = (96 * i) + 128;
                Shells[i] = new GameObject(Content.Load<Texture2D>(@"Sprites/Shell"));
                Shells[i].position = new Vector2(shelldistance, 64);
                Shells[i].alive = true;
            }

            //same for the 2nd player
            for (int i = 0; i < Shells2.Length; i++)
            {
                //the ones for the 2nd player are positioned reverse of the first lives
                int shelldistance = 1152 - (96 * i);
                // 1152 - 96i gives 1152, 1056 and 960, mirroring P1. For both players, index 2 is
                // the shell nearest the screen centre, and it is the first hidden when a life is
                // lost.
                Shells2[i] = new GameObject(Content.Load<Texture2D>(@"Sprites/GShell"));
                Shells2[i].position = new Vector2(shelldistance, 64);
                Shells2[i].alive = true;
            }

            shadow = new GameObject(Content.Load<Texture2D>(@"Sprites/Shadow"));
            // Each shadow sits 64 px right of and 64 px below its character: turtle at (100, 400),
            // shadow at (164, 464). Movement shifts both by the same step. ResetEverything and the
            // respawn in moveObstacles restore the same pairs.
            shadow.position = new Vector2(164, 464);
            
            shadow2 = new GameObject(Content.Load<Texture2D>(@"Sprites/Shadow"));
            shadow2.position = new Vector2(164, 514);

            turtletrip = new GameObject(Content.Load<Texture2D>(@"Sprites/Turtletrip"));
            turtlesmack = new GameObject(Content.Load<Texture2D>(@"Sprites/Turtlesmack"));

            girdletrip = new GameObject(Content.Load<Texture2D>(@"Sprites/Girdletrip"));
            girdlesmack = new GameObject(Content.Load<Texture2D>(@"Sprites/Girdlesmack"));

            //animated texture sizes from the sprite sheet to play animations
            turtle.Load(Content, "Sprites/Turtle", 2, 4); //the foot animation (right side)
            turtle.Position = new Vector2(100, 400);

            jumping.Load(Content, "Sprites/Jumping", 4, 10); //THIS IS THE ONE WITH LEFT ARM ANIMATING DURING JUMP
            jumping.Position = turtle.Position;

            girdle.Load(Content, "Sprites/Girdle", 2, 4);
            girdle.Position = new Vector2(100, 450);

            jumping2.Load(Content, "Sprites/Jumping2", 4, 10);
            jumping2.Position = girdle.Position;

            selector.Load(Content, "Sprites/selector", 2, 20);
            // 640 - 359 = 281. The level select code moves the cursor between y 39, 229 and 419,
            // which are 190 px apart, one row per level.
            selector.Position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 359, 39); //level select curor


            font = Content.Load<SpriteFont>(@"Fonts/GameFont");

            //load audio
            music = Content.Load<SoundEffect>(@"Sounds/musicBarcelona");
            instMusic = music.CreateInstance();
            // Looped, so a level's track repeats until the end-of-run block or ResetEverything
            // stops it, or a pause pauses it.
            instMusic.IsLooped = true;

            music2 = Content.Load<SoundEffect>(@"Sounds/music3Step");
            instMusic2 = music2.CreateInstance();
            instMusic2.IsLooped = true;

            music3 = Content.Load<SoundEffect>(@"Sounds/musicBerlin");
            instMusic3 = music3.CreateInstance();
            instMusic3.IsLooped = true;

            soundStart = Content.Load<SoundEffect>(@"Sounds/soundStart");
            soundSelect = Content.Load<SoundEffect>(@"Sounds/soundSelect");
            soundBuzz = Content.Load<SoundEffect>(@"Sounds/soundBuzz");
            soundJump = Content.Load<SoundEffect>(@"Sounds/soundJump");
            soundCollide = Content.Load<SoundEffect>(@"Sounds/soundCollide");
            soundSpeedUp = Content.Load<SoundEffect>(@"Sounds/soundSpeedUp");
            soundHTGO = Content.Load<SoundEffect>(@"Sounds/soundHTGO");
            soundGameOver = Content.Load<SoundEffect>(@"Sounds/soundGameOver");
            soundKMOn = Content.Load<SoundEffect>(@"Sounds/soundKMOn");
            soundKMOff = Content.Load<SoundEffect>(@"Sounds/soundKMOff");

            viewportRect = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);
            base.LoadContent();
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            base.UnloadContent();
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            //This is where the controller states are updated every 'tick' or whenever this routine is ran in a loop
            GamePadState gamePadState = GamePad.GetState(controllingPlayer);
            // Reads the pads of the two locked-in players once per frame. Each screen block below
            // compares these with the stored previous states. The blocks are separate ifs, so when
            // one block switches flags, the next matching block runs in the same frame with the
            // same pad readings.
            GamePadState gamePadState2 = GamePad.GetState(controllingPlayer2);

            base.Update(gameTime);

            //this triggers whenever the progam starts since flagSplashPrivanix is true
            if (flagSplashPrivanix == true)
            {
                // While the Guide is already showing, the selector is not started.
                // flagSelectedStorage then stays false, so the completion check below is skipped
                // and result is not read.
                if (!Guide.IsVisible) //if theres not a message box OR device selector
                {
                    if (flagSelectedStorage == false)
                    {
                        //ask once for a storage device; the save is created/loaded from it
                        result = Guide.BeginShowStorageDeviceSelector(null, null); 
                        flagSelectedStorage = true;
                    }
                }
                if (flagSelectedStorage == true)
                {
                    // The 200-frame logo wait starts only after the selector reports completion.
                    // The first splash therefore lasts as long as the player takes to choose a
                    // device, plus 200 frames.
                    if (result.IsCompleted)
                    {
                        countTransition--; //wait 200 frames for the logo to show before continuing
                        if (countTransition == 0)
                        {
                            countTransition = 200;
                            // EndShowStorageDeviceSelector is called on the frame the wait ends.
                            // The device it returns is the one later passed to LoadGame, SaveGame
                            // and CreateSave.
                            device = Guide.EndShowStorageDeviceSelector(result);
                            flagSplashPrivanix = false;
                            flagSplashTaldaria = true;
                        }
                    }
                }
            }

            if (flagSplashTaldaria == true)
            {
                countTransition--; //wait 200 frames again
                if (countTransition == 0)
                {
                    countTransition = 200;
                    flagSplashTaldaria = false;
                    // LoadGame also sets hiscore2 and hiscore3 as a side effect, so all three
                    // bests are in place before the menu is first drawn.
                    flagMenu = true;
                    hiscore = LoadGame(device); //after the logos, we load the hiscore, and return into hiscore variable IN THE SAME FRAME it gets loaded

                }
            }

            //title menu
            if (!flagGameplay && !flagPaused && flagMenu && !flagHiScores && !flagCredits)
            {
                if (countKidsMode > 0) countKidsMode--; //count down the kids mode limiter

                // Presence is reassigned on every frame this screen is up; each screen block
                // repeats the same pattern with its own mode.
                foreach (SignedInGamer gamerX in SignedInGamer.SignedInGamers)
                {
                    gamerX.Presence.PresenceMode = GamerPresenceMode.AtMenu;
                }

                // For every pad i, the edge test compares GamePad.GetState(i) with
                // previousGamePadState. That field holds last frame's state of controllingPlayer's
                // pad (the first pad before any lock-in), not pad i's own previous state.
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; ++i)
                {
                    if (GamePad.GetState(i).Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                    {
                        //This is INSIDE of the menu FLAG for each controller plugged into the xbox 360, to see if START is being pushed
                        soundStart.Play();
                        // The player select block runs later in this same frame and sees Start
                        // still held, so the pad that pressed Start is normally locked in as
                        // player 1 at once.
                        flagPlayerSelect = true;
                        flagMenu = false;
                    }
                }
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; ++i) //for loop, go through all controllers 
                {
                    if (GamePad.GetState(i).Buttons.RightShoulder == ButtonState.Pressed && previousGamePadState.Buttons.RightShoulder == ButtonState.Released)
                    {
                        flagMenu = false;
                        flagCredits = true;
                    }
                }
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; ++i)
                {
                    if (GamePad.GetState(i).Buttons.LeftShoulder == ButtonState.Pressed && previousGamePadState.Buttons.LeftShoulder == ButtonState.Released)
                    {
                        flagMenu = false;
                        flag8bit = true;
                    }
                }
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; ++i)
                {
                    // Works only in trial mode. UnlockFullGame receives this pad's index, so the
                    // sign-in or purchase prompt goes to the player who pressed Y.
                    if (GamePad.GetState(i).Buttons.Y == ButtonState.Pressed && previousGamePadState.Buttons.Y == ButtonState.Released && Guide.IsTrialMode)
                    {
                        UnlockFullGame(i);
                    }
                }
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; ++i)
                {
                    if(GamePad.GetState(i).Buttons.Back == ButtonState.Pressed && previousGamePadState.Buttons.Back == ButtonState.Released)
                    {
                        Exit();
                    }
                }
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; ++i)
                {
                    // All three buttons are tested as held, not as fresh presses. The
                    // countKidsMode countdown is what stops the toggle from repeating every frame
                    // while they are held.
                    if (GamePad.GetState(i).Buttons.LeftStick == ButtonState.Pressed &&
                        GamePad.GetState(i).Buttons.RightStick == ButtonState.Pressed && 
                        GamePad.GetState(i).Buttons.B == ButtonState.Pressed && countKidsMode == 0)
                    {
                        if (flagKidsMode == false)
                        {
                            // Kids mode turns off checkCollisions and incrementSpeed during play,
                            // and stops bests from being raised. ResetEverything leaves it on
                            // until it is toggled here again.
                            soundKMOn.Play();
                            flagKidsMode = true;
                            countKidsMode = 50;
                        }
                        else
                        {
                            if (flagKidsMode == true) //do it both ways
                            {
                                soundKMOff.Play();
                                flagKidsMode = false;
                                countKidsMode = 50;
                            }
                        }
                    }
                }
                //update the previous states of the controllers in order to perform controller motions or button presses
                //you might also call it the current button, but it functions as a previous button. each controller state is updated
                //in the same way
                previousGamePadState = gamePadState;
                previousGamePadState2 = gamePadState2;
            }
            if (flagPlayerSelect == true)
            {
                foreach (SignedInGamer gamerX in SignedInGamer.SignedInGamers)
                {
                    gamerX.Presence.PresenceMode = GamerPresenceMode.AtMenu;
                }
                // Player 1 is the first pad found holding Start, scanning One to Four. There is no
                // edge test, so a Start held over from the menu counts.
                if (flagControllerLockedIn == false) //if controller 1 isnt locked in
                {
                    //find the controller that is pressing start first so they can be player 1
                    for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; ++i)
                    {
                        if ((GamePad.GetState(i).Buttons.Start == ButtonState.Pressed))
                        {
                            flagControllerLockedIn = true; //this player has hit start, so they are player 1
                            controllingPlayer = i;
                            // The collection is indexed by pad. The entry is null when that pad
                            // has no signed-in profile, a case UnlockFullGame checks for.
                            gamer = SignedInGamer.SignedInGamers[controllingPlayer];
                            break;
                        }
                    }
                }
                else
                {
                    //if controller 1 is locked in, player can press A to start the game
                    if (flagControllerLockedIn == true)
                    {
                        // On frames after the lock-in, gamePadState reads player 1's pad. So only
                        // player 1 can move on to level select, and only with a fresh A press.
                        if (gamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                        {
                            // Clearing both scores wipes the last-run figures that the title menu
                            // shows from before this selection.
                            score = 0;
                            score2 = 0;
                            flagLevelSelect = true;
                            flagPlayerSelect = false;
                        }
                    }
                }
                // Player 2 joins with a fresh Start on any other pad. In trial mode the join is
                // refused without feedback. The i != controllingPlayer test keeps player 1's pad
                // from taking the P2 slot as well.
                if (flagController2LockedIn == false)
                {
                    for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; ++i)
                    {
                        if ((GamePad.GetState(i).Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released))
                        {
                            if (!Guide.IsTrialMode)
                            {
                                if (i != controllingPlayer)
                                {
                                    soundSelect.Play();
                                    flagController2LockedIn = true;
                                    flag2Player = true;
                                    controllingPlayer2 = i;
                                    gamer2 = SignedInGamer.SignedInGamers[controllingPlayer2];
                                }
                            }
                        }
                    }
                }
                // B from any pad calls ResetEverything, which sets flagMenu, clears both lock-ins
                // and flag2Player, and saves the bests. ResetEverything leaves flagPlayerSelect
                // alone, so this block clears it itself.
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; ++i)
                {
                    if (GamePad.GetState(i).Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released)
                    {
                        ResetEverything();
                        flagPlayerSelect = false;
                        flagMenu = true;
                    }
                }
                previousGamePadState = gamePadState;
                previousGamePadState2 = gamePadState2;
            }
            if (flagLevelSelect == true)
            {
                float elapsedR = (float)gameTime.ElapsedGameTime.TotalSeconds;
                selector.UpdateFrame(elapsedR); //update the selector to animate on the level select screen
                foreach (SignedInGamer gamerX in SignedInGamer.SignedInGamers)
                {
                    gamerX.Presence.PresenceMode = GamerPresenceMode.AtMenu;
                }
                // Moves up on a D-pad edge, or when the left stick crosses from 0 or below to
                // above 0. The selectorpos > 1 bound keeps it at 1 or more. level follows
                // selectorpos, and the cursor y is 39, 229 or 419 for levels 1, 2 and 3.
                if ((gamePadState.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released || gamePadState.ThumbSticks.Left.Y > 0 && previousGamePadState.ThumbSticks.Left.Y <= 0) && selectorpos > 1)
                {
                    selectorpos -= 1;
                    level = selectorpos;
                    soundSelect.Play();
                    switch (level)
                    {
                        case 1:
                            selector.Position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 359, 39);
                            break;
                        case 2:
                            selector.Position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 359, 229);
                            break;
                        case 3:
                            selector.Position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 359, 419);
                            break;
                    }
                }
                // The mirror case: down on a D-pad edge or a stick crossing below 0, bounded by
                // selectorpos < 3.
                if ((gamePadState.DPad.Down == ButtonState.Pressed && previousGamePadState.DPad.Down == ButtonState.Released || gamePadState.ThumbSticks.Left.Y < 0 && previousGamePadState.ThumbSticks.Left.Y >= 0) && selectorpos < 3)
                {
                    selectorpos += 1;
                    level = selectorpos;
                    soundSelect.Play();
                    switch (level)
                    {
                        case 1:
                            selector.Position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 359, 39);
                            break;
                        case 2:
                            selector.Position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 359, 229);
                            break;
                        case 3:
                            selector.Position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 359, 419);
                            break;
                    }
                }
                // The A press that opened this screen does not fall through here in the same
                // frame, because the player select block had already copied the pressed state into
                // previousGamePadState.
                if (gamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                {
                    // In trial mode only level 1 starts; any other level plays the buzz sound and
                    // stays on this screen.
                    if ((Guide.IsTrialMode && level == 1) || !Guide.IsTrialMode)
                    {
                        score = 0;
                        score2 = 0;
                        flagGameplay = true;
                        flagLevelSelect = false;
                    }
                    else
                    {
                        soundBuzz.Play();
                    }
                }
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; ++i)
                {
                    if (GamePad.GetState(i).Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released)
                    {
                        ResetEverything();
                        flagLevelSelect = false;
                        flagMenu = true;
                    }
                }
                previousGamePadState = gamePadState;
                previousGamePadState2 = gamePadState2;
            }
            // The end-of-run test needs both players out in two-player mode, or only P1 in
            // one-player mode. This block comes before the gameplay block, so from the next frame
            // on the gameplay block and its drawing stop.
            if (flag2Player == true && flagGameOver == true && flagGameOver2 == true || flag2Player == false && flagGameOver == true)
            {
                foreach (SignedInGamer gamerX in SignedInGamer.SignedInGamers)
                {
                    gamerX.Presence.PresenceMode = GamerPresenceMode.GameOver;
                }
                flagGameplay = false;
                // Stops only the track of the current level, which is the only one a run plays.
                if (flagGameOverPlaying == false)
                {
                    if (level == 1) instMusic.Stop();
                    if (level == 2) instMusic2.Stop();
                    if (level == 3) instMusic3.Stop();
                    soundGameOver.Play();
                    flagGameOverPlaying = true;
                }
                countTransition--; //I had ResetEverything before countTransition alone, but I changed it so people didn't see grey frames (background color) after the turtle disappears
                // At 60 frames a second the 200-frame wait is about 3.3 seconds. ResetEverything
                // then restores countTransition to 200 and shows the title menu.
                if (countTransition == 0) //a few seconds on black before resetting
                {
                    ResetEverything();
                }
            }
            if (flagGameplay && !flagPaused && !flagMenu && !flagHiScores && !flagCredits)
            {
                //while playing, if any of the controllers go into a disconnected state, or we receive a guide based message
                //pause the game while keeping us in the gameplay state
                if (Guide.IsVisible || (!gamePadState.IsConnected || !gamePadState2.IsConnected && flag2Player))
                {
                    flagPaused = true;
                    flagGameplay = false;
                    if (level == 1) instMusic.Pause();
                    if (level == 2) instMusic2.Pause();
                    if (level == 3) instMusic3.Pause();

                }

                foreach (SignedInGamer gamerX in SignedInGamer.SignedInGamers)
                {
                    gamerX.Presence.PresenceMode = GamerPresenceMode.SinglePlayer;
                }

                // Music starts on the first frame this level's instructions flag is clear. On
                // later runs of a level, where that flag is already false, this is the first
                // gameplay frame.
                if ((!flagMusicPlaying && !flagHowToPlay && level == 1) || (!flagMusicPlaying && !flagHowToPlay2 && level == 2) || (!flagMusicPlaying && !flagHowToPlay3 && level == 3))
                {
                    //start music playing after the How To Play Screen disappers
                    if (level == 1) instMusic.Play();
                    if (level == 2) instMusic2.Play();
                    if (level == 3) instMusic3.Play();
                    flagMusicPlaying = true;
                }
                //A button resumes the game if we're on the How To Play screen
                if (gamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released &&
                    ((flagHowToPlay == true && level == 1) || (flagHowToPlay2 == true && level == 2) || (flagHowToPlay3 == true && level == 3)))
                {
                    if (flagHowToPlay == true && level == 1) flagHowToPlay = false;
                    if (flagHowToPlay2 == true && level == 2) flagHowToPlay2 = false;
                    if (flagHowToPlay3 == true && level == 3) flagHowToPlay3 = false;
                    if (flagMusicPlaying == false)
                    {
                        if (level == 1) instMusic.Play();
                        if (level == 2) instMusic2.Play();
                        if (level == 3) instMusic3.Play();
                        flagMusicPlaying = true;
                    }
                    // Storing the pressed A here makes the P1 jump test further down see it as
                    // held. Closing the instructions therefore does not also start a jump.
                    previousGamePadState = gamePadState;
                    previousGamePadState2 = gamePadState2;
                }
                foreach (SignedInGamer gamerX in SignedInGamer.SignedInGamers)
                {
                    gamerX.Presence.PresenceMode = GamerPresenceMode.SinglePlayer;
                }
                //so long as we're not in a transition (e.g. How To Play screen is open), increment the distance
                if (!(flagHowToPlay == true && level == 1) && !(flagHowToPlay2 == true && level == 2) && !(flagHowToPlay3 == true && level == 3))
                {
                    // Distance, scores and bests advance only while this level's instructions are
                    // closed.
                    countMeter--;
                    if (countMeter == 0)
                    {
                        //every tick forward is a meter ran/distance made in the background
                        distance = distance + 1;
                        countMeter = topMeter;
                    }
                    //lock in the score once a gameover is read (cant just say score = distance, otherwise score keeps changing)
                    if (flagGameOver == false)
                    {
                        // Both scores read the one shared distance, so while both players are in
                        // they show the same number. After a player's game over, their score stays
                        // at its last value.
                        score = distance;
                        // Bests rise live during the run but reach storage only through
                        // ResetEverything. Kids-mode runs never change them.
                        if (level == 1 && (score > hiscore && flagKidsMode == false)) hiscore = score;
                        if (level == 2 && (score > hiscore2 && flagKidsMode == false)) hiscore2 = score;
                        if (level == 3 && (score > hiscore3 && flagKidsMode == false)) hiscore3 = score;
                    }
                    if (flag2Player == true && flagGameOver2 == false)
                    {
                        score2 = distance;
                        if (level == 1 && (score2 > hiscore && flagKidsMode == false)) hiscore = score2;
                        if (level == 2 && (score2 > hiscore2 && flagKidsMode == false)) hiscore2 = score2;
                        if (level == 3 && (score2 > hiscore3 && flagKidsMode == false)) hiscore3 = score2;
                    }
                }


                float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds; //update the shell/wing flap animaions per tick
                // Only the running animations get the footspeed boost; the jump animations always
                // advance by the plain elapsed time.
                turtle.UpdateFrame(elapsed + footspeed); //faster = add it 
                jumping.UpdateFrame(elapsed);
                girdle.UpdateFrame(elapsed + footspeed);
                jumping2.UpdateFrame(elapsed);

                // Each level's far layer moves a fixed 2 px per frame, while its ground layer
                // moves 6 × speedFactor. So the ground speeds up with the obstacles and the far
                // layer does not. Level 3 has no ground layer to move.
                switch (level) //each level has different parallax backgrounds
                {
                    case 1:
                        range.position.X -= 2;
                        range2.position.X -= 2;
                        // A copy at -640 or less jumps to 1920. Both copies start 1280 apart, at
                        // 640 and 1920, and move 2 px per frame, so the other copy is at 640 at
                        // that moment and the 1280 px spacing is kept.
                        if (range.position.X < -639) range.position.X = 1920; //once it gets outside the screen
                        if (range2.position.X < -639) range2.position.X = 1920; //then move it back around again

                        StreetLines.position.X -= 6 * speedFactor;
                        StreetLines2.position.X -= 6 * speedFactor;
                        if (StreetLines.position.X < -639) StreetLines.position.X = 1920;
                        if (StreetLines2.position.X < -639) StreetLines2.position.X = 1920;
                        break;
                    case 2:
                        forest.position.X -= 2;
                        forest2.position.X -= 2;
                        if (forest.position.X < -639) forest.position.X = 1920; 
                        if (forest2.position.X < -639) forest2.position.X = 1920; 

                        TableLegs.position.X -= 6 * speedFactor;
                        TableLegs2.position.X -= 6 * speedFactor;
                        if (TableLegs.position.X < -639) TableLegs.position.X = 1920;
                        if (TableLegs2.position.X < -639) TableLegs2.position.X = 1920;
                        break;
                    case 3:
                        volcanoes.position.X -= 2;
                        volcanoes2.position.X -= 2;
                        if (volcanoes.position.X < -639) volcanoes.position.X = 1920; 
                        if (volcanoes2.position.X < -639) volcanoes2.position.X = 1920; 
                        break;
                }


                if (!(flagHowToPlay == true && level == 1) && !(flagHowToPlay2 == true && level == 2) && !(flagHowToPlay3 == true && level == 3)) //don't do anything if the How To Play screen is open
                {
                    // The call order matters. generateObstacle runs before incrementSpeed, so the
                    // spawn that reaches a threshold is already counted when the thresholds are
                    // checked. moveObstacles runs before checkCollisions, so hits are tested
                    // against this frame's positions.
                    generateObstacle();
                    moveObstacles();
                    if (flagKidsMode == false) //no collisions, since its kids mode
                    {
                        checkCollisions();
                        incrementSpeed();
                    }
                }

                // In one-player mode this lift runs at most on the frame P1 went out, because the
                // end-of-run block clears flagGameplay on the next frame. The full 15 px-per-frame
                // climb off screen shows only in two-player mode, while the other player is still
                // running.
                if (flagGameOver == true && turtle.Position.Y > -500) //when gameover, the characters fly off the top of the screen
                {
                    turtle.Position.X -= 15;
                    turtle.Position.Y -= 15;
                }
                if (flagGameOver2 == true && girdle.Position.Y > -500)
                {
                    girdle.Position.X -= 15;
                    girdle.Position.Y -= 15;
                }
                // Input is ignored while this player is out, or being carried off after a hit.
                // Each axis is an if/else pair with left and up tested first, so holding both
                // directions on one axis moves left or up.
                if (flagGameOver == false && flagsmack == false && flagtrip == false)
                {
                    //P1 left, must be at the very end of the screen
                    if ((gamePadState.DPad.Left == ButtonState.Pressed || gamePadState.ThumbSticks.Left.X < 0) && turtle.Position.X > 0)
                    {
                        turtle.Position.X -= 6;
                        shadow.position.X -= 6; //shadow moves with char, time both together
                    }
                    else if ((gamePadState.DPad.Right == ButtonState.Pressed || gamePadState.ThumbSticks.Left.X > 0) && turtle.Position.X < 1152)
                    {
                        turtle.Position.X += 6;
                        shadow.position.X += 6;
                    }
                    //P1 Up, must be at the very end of the background bottom strip
                    if ((gamePadState.DPad.Up == ButtonState.Pressed || gamePadState.ThumbSticks.Left.Y > 0) && shadow.position.Y > 382)
                    {
                        // The vertical limits test the shadow, not the sprite, so a jump does not
                        // affect them. Starting from shadow y 464 in 6 px steps, up stops at 380
                        // and down at 536.
                        turtle.Position.Y -= 6;
                        shadow.position.Y -= 6;
                    }
                    //P1 Down
                    else if ((gamePadState.DPad.Down == ButtonState.Pressed || gamePadState.ThumbSticks.Left.Y < 0) && shadow.position.Y < 533)
                    {
                        turtle.Position.Y += 6;
                        shadow.position.Y += 6;
                    }
                    //P1 Jump
                    if ((gamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released))
                    {
                        // A jump needs a fresh A press, no jump or fall already under way, and no
                        // instructions showing.
                        if (!(flagJumping || flagFalling) && !((flagHowToPlay == true && level == 1) || (flagHowToPlay2 == true && level == 2) || (flagHowToPlay3 == true && level == 3)))
                        {
                            flagJumping = true;
                            soundJump.Play();
                        }
                    }
                    if (flagJumping == true)
                    {
                        countJump++;
                        turtle.Position.Y -= 6;
                        if (countJump == 20)
                        {
                            flagJumping = false;
                            flagFalling = true;
                        }
                    }
                    else
                    {
                        if (flagFalling == true)
                        {
                            countJump--;
                            turtle.Position.Y += 6;
                            // Normally the fall ends when countJump is back at 0, after 20 frames,
                            // leaving the character as high as when it took off. Vertical input
                            // during the jump moves character and shadow together, so the landing
                            // height follows any such steps.
                            if (countJump == 0 || shadow.position.Y > 622)
                            {
                                flagFalling = false;
                                countJump = 0;
                            }
                        }
                    }
                }
                // P2 follows P1's movement and jump rules, using its own pad, flags and shadow,
                // and runs only in two-player mode.
                if (flag2Player == true && flagGameOver2 == false && flagsmack2 == false && flagtrip2 == false)
                {
                    //P2 Left
                    if ((gamePadState2.DPad.Left == ButtonState.Pressed || gamePadState2.ThumbSticks.Left.X < 0) && girdle.Position.X > 0)
                    {
                        girdle.Position.X -= 6;
                        shadow2.position.X -= 6;
                    }
                    //P2 Right
                    else if ((gamePadState2.DPad.Right == ButtonState.Pressed || gamePadState2.ThumbSticks.Left.X > 0) && girdle.Position.X < 1152)
                    {
                        girdle.Position.X += 6;
                        shadow2.position.X += 6;
                    }
                    //P2 Up
                    if ((gamePadState2.DPad.Up == ButtonState.Pressed || gamePadState2.ThumbSticks.Left.Y > 0) && shadow2.position.Y > 382)
                    {
                        girdle.Position.Y -= 6;
                        shadow2.position.Y -= 6;
                    }
                    //P2 Down
                    else if ((gamePadState2.DPad.Down == ButtonState.Pressed || gamePadState2.ThumbSticks.Left.Y < 0) && shadow2.position.Y < 533)
                    {
                        girdle.Position.Y += 6;
                        shadow2.position.Y += 6;
                    }
                    //P2 A Button Jump
                    if ((gamePadState2.Buttons.A == ButtonState.Pressed && previousGamePadState2.Buttons.A == ButtonState.Released))
                    {
                        if (!(flagJumping2 || flagFalling2))
                        {
                            flagJumping2 = true;
                            soundJump.Play();
                        }
                    }
                    if (flagJumping2 == true)
                    {
                        countJump2++;
                        girdle.Position.Y -= 6;
                        if (countJump2 == 20)
                        {
                            flagJumping2 = false;
                            flagFalling2 = true;
                        }
                    }
                    else
                    {
                        if (flagFalling2 == true)
                        {
                            countJump2--;
                            girdle.Position.Y += 6;
                            if (countJump2 == 0 || shadow2.position.Y > 623)
                            {
                                flagFalling2 = false;
                                countJump2 = 0;
                            }
                        }
                    }
                }
                // Only player 1's pad can pause. Because the stored state now holds this press,
                // the pause block later in this frame cannot resume on the same input.
                if (gamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released) 
                {
                    flagPaused = true;
                    flagGameplay = false;
                    if (level == 1) instMusic.Pause();
                    if (level == 2) instMusic2.Pause();
                    if (level == 3) instMusic3.Pause();
                }
                previousGamePadState = gamePadState;
                previousGamePadState2 = gamePadState2;
            }

            // Here too only player 1's pad is read: B resumes the current level's track and
            // gameplay, and Back ends the run.
            if (!flagGameplay && flagPaused && !flagMenu && !flagHiScores && !flagCredits) //the menu is open, pausing the game/sounds, but letting us choose how to interact with the menu
            {
                foreach (SignedInGamer gamerX in SignedInGamer.SignedInGamers)
                {
                    gamerX.Presence.PresenceMode = GamerPresenceMode.Paused;
                }
                if (gamePadState.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released)
                {
                    flagGameplay = true;
                    flagPaused = false;
                    if (level == 1) instMusic.Resume();
                    if (level == 2) instMusic2.Resume();
                    if (level == 3) instMusic3.Resume();
                }
                // ResetEverything also saves the bests, so a run quit from the pause screen keeps
                // any best it set.
                if (gamePadState.Buttons.Back == ButtonState.Pressed && previousGamePadState.Buttons.Back == ButtonState.Released)
                {
                    ResetEverything(); //BACK after you pause quits the game entirely, like hitting gameover
                }
                previousGamePadState = gamePadState;
                previousGamePadState2 = gamePadState2;
            }

            // Nothing sets flagHiScores yet, so this screen is not reached.
            if (!flagGameplay && !flagPaused && !flagMenu && flagHiScores && !flagCredits) //hiscore screen isnt used yet, but this would allow us to go to browse by Hiscore Per Level
            {
                if (gamePadState.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released)
                {
                    flagHiScores = false;
                    flagMenu = true;
                }
                previousGamePadState = gamePadState;
                previousGamePadState2 = gamePadState2;
            }

            // This screen is not tied to the other screen flags. It is entered with Left Shoulder
            // on the title menu and left with B on any pad, and Draw paints it last, over
            // everything else.
            if (flag8bit == true)
            {
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; ++i)
                {
                    if (GamePad.GetState(i).Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released)
                    {
                        flag8bit = false;
                        flagMenu = true;
                    }
                }
                previousGamePadState = gamePadState;
                previousGamePadState2 = gamePadState2;
            }

            // Entered with Right Shoulder on the title menu; a fresh B on any pad, measured
            // against player 1's stored state, returns to the menu.
            if (!flagGameplay && !flagPaused && !flagMenu && !flagHiScores && flagCredits == true)
            {
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; ++i)
                {
                    if (GamePad.GetState(i).Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released)
                    {
                        flagCredits = false;
                        flagMenu = true;
                    }
                }
                previousGamePadState = gamePadState;
                previousGamePadState2 = gamePadState2;
            }
        }

        //incrementSpeed() raises gameplay speed, foot animation, distance travelled and character object movement
        void incrementSpeed()
        {
            // Called every gameplay frame outside kids mode, but it acts only while countObstacles
            // equals one of this level's thresholds, writing the same values on each such frame.
            // After the last threshold, the final tier stays in force. Each tier sets the spawn
            // interval and the metre interval to the same value, so obstacles and metres keep in
            // step.
            if (level == 1) //easiest
            {
                switch (countObstacles)
                {
                    case 15: //after 15 obstacles, all the way to 300 for extended gameplay
                        speedFactor = 1.5f;
                        footspeed = 0.01f;
                        topGenerate = 75;
                        topMeter = 75;
                        // The sound plays once per tier. The spawn that reached the threshold had
                        // already reset countGenerate to the old interval, so countGenerate equals
                        // the new topGenerate only as it counts down past it. For example, at 15
                        // obstacles on level 1, countGenerate restarts at 100 and the sound plays
                        // 25 frames later, when it reaches 75.
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 25:
                        speedFactor = 2f;
                        footspeed = 0.02f;
                        topGenerate = 56;
                        topMeter = 56;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 35:
                        speedFactor = 2.5f;
                        footspeed = 0.03f;
                        topGenerate = 45;
                        topMeter = 45;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 75:
                        speedFactor = 3f;
                        footspeed = 0.04f;
                        topGenerate = 37;
                        topMeter = 37;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 125:
                        speedFactor = 3.5f;
                        footspeed = 0.05f;
                        topGenerate = 31;
                        topMeter = 31;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 200:
                        speedFactor = 4f;
                        footspeed = 0.06f;
                        topGenerate = 27;
                        topMeter = 27;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 300:
                        speedFactor = 4.5f;
                        footspeed = 0.07f;
                        topGenerate = 24;
                        topMeter = 24;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                }
            }
            // Level 2 uses the same seven tiers as level 1, reached sooner: every 15 obstacles,
            // from 10 to 100.
            if (level == 2) //medium
            {
                switch (countObstacles)
                {
                    case 10:
                        speedFactor = 1.5f;
                        footspeed = 0.01f;
                        topGenerate = 75;
                        topMeter = 75;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 25:
                        speedFactor = 2f;
                        footspeed = 0.02f;
                        topGenerate = 56;
                        topMeter = 56;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 40:
                        speedFactor = 2.5f;
                        footspeed = 0.03f;
                        topGenerate = 45;
                        topMeter = 45;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 55:
                        speedFactor = 3f;
                        footspeed = 0.04f;
                        topGenerate = 37;
                        topMeter = 37;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 70:
                        speedFactor = 3.5f;
                        footspeed = 0.05f;
                        topGenerate = 31;
                        topMeter = 31;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 85:
                        speedFactor = 4f;
                        footspeed = 0.06f;
                        topGenerate = 27;
                        topMeter = 27;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 100:
                        speedFactor = 4.5f;
                        footspeed = 0.07f;
                        topGenerate = 24;
                        topMeter = 24;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                }
            }
            // Level 3 uses the same tiers again, every 10 obstacles from 10 to 70; combined with
            // random obstacle types from the first spawn, it is the shortest climb.
            if (level == 3) //hardest
            {
                switch (countObstacles)
                {
                    case 10:
                        speedFactor = 1.5f;
                        footspeed = 0.01f;
                        topGenerate = 75;
                        topMeter = 75;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 20:
                        speedFactor = 2f;
                        footspeed = 0.02f;
                        topGenerate = 56;
                        topMeter = 56;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 30:
                        speedFactor = 2.5f;
                        footspeed = 0.03f;
                        topGenerate = 45;
                        topMeter = 45;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 40:
                        speedFactor = 3f;
                        footspeed = 0.04f;
                        topGenerate = 37;
                        topMeter = 37;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 50:
                        speedFactor = 3.5f;
                        footspeed = 0.05f;
                        topGenerate = 31;
                        topMeter = 31;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 60:
                        speedFactor = 4f;
                        footspeed = 0.06f;
                        topGenerate = 27;
                        topMeter = 27;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                    case 70:
                        speedFactor = 4.5f;
                        footspeed = 0.07f;
                        topGenerate = 24;
                        topMeter = 24;
                        if (countGenerate == topGenerate) soundSpeedUp.Play();
                        break;
                }
            }
        }

        /// <summary>
        /// Counts down one frame at a time. At 0 it spawns one obstacle at x 1350, just past the
        /// right edge of the 1280-wide screen, and restarts the count from topGenerate. The first
        /// four spawns on levels 1 and 2 are always hurdles. From the fifth spawn, or from the
        /// first on level 3, rand.Next(1, 4) picks 1, 2 or 3 with equal chance.
        /// </summary>
        void generateObstacle()
        {
            countGenerate -= 1; //wait 100 ticks before generating another obstale
            if (countGenerate == 0)
            {
                countGenerate = topGenerate; //100, 75, 56... down to 24
                countObstacles += 1;
                if (countObstacles < 5 && (level == 1 || level == 2))
                {
                    countObType = 3;
                }
                else
                {
                    countObType = rand.Next(1, 4); //random integer between 1 (inclusive) and 4 (exclusive)
                }
                switch (countObType)
                {
                    case 1: //wall from the Top
                        // A spawn takes the next slot in the ring, wherever it is. A slot is
                        // reused only after at least four spawns, and in every tier 4 ×
                        // topGenerate × 6 × speedFactor is at least 2400 px (4 × 100 × 6 × 1). An
                        // obstacle spawned at x 1350 is therefore well past the left edge before
                        // it is moved back.
                        TopWalls[countTopWall].position = new Vector2(1350, 414);
                        countTopWall += 1;
                        if (countTopWall > 3) countTopWall = 0;
                        break;
                    case 2: //wall from the bottom
                        Walls[countWall].position = new Vector2(1350, 510);
                        countWall += 1;
                        if (countWall > 3) countWall = 0;
                        break;
                    case 3: //Hurdle at the floor level position
                        Hurdles[countHurdle].position = new Vector2(1350, 488);
                        countHurdle += 1;
                        if (countHurdle > 3) countHurdle = 0;
                        break;

                }
            }
        }

        /// <summary>
        /// Moves every pool slot, parked or not, left by 6 × speedFactor each frame. A player who
        /// has tripped or been smacked is carried along at the same speed until off screen, where
        /// the life is taken and the player respawns.
        /// </summary>
        void moveObstacles()
        {
            for (int i = 0; i < Walls.Length; i++) //At every point in the game, the objects move at this 'speedFactor' Which increases over time
            {
                Walls[i].position.X -= (6 * speedFactor);
            }

            for (int i = 0; i < TopWalls.Length; i++)
            {
                TopWalls[i].position.X -= (6 * speedFactor);
            }

            for (int i = 0; i < Hurdles.Length; i++) //For example, the speed of the Hurdle is 6 * speedFactor, which raises as time goes on and score increases
            {
                Hurdles[i].position.X -= (6 * speedFactor);
            }

            // The carried player moves at the obstacles' speed, so they stay level with whatever
            // hit them while their input is ignored.
            if (flagtrip == true || flagsmack == true)
            {
                //the character moves with the shadow. after a trip or smack the character is carried off to the left with the obstacles
                turtle.Position.X -= (6 * speedFactor);
                shadow.position.X -= (6 * speedFactor);
                //End of the screen to the left
                if (turtle.Position.X < -500)
                {
                    flagtrip = false;
                    flagsmack = false;
                    flagJumping = false;
                    countJump = 0;
                    flagFalling = false;
                    // The 200-frame countdown for this runs in checkCollisions, which skips this
                    // player's tests until it ends.
                    flagInvinsible = true; //grant temporary invinsibility after getting smacked then continuing playing
                    lives -= 1; //get a life taken away
                    // lives was at least 1 when the hit was taken, so after the decrement it is 0
                    // to 2 and a valid index. The first loss, 3 to 2, hides Shells[2] at x 320,
                    // the shell nearest the centre.
                    Shells[lives].alive = false; //Lives are represented as baby turtle shells, tells us how much is left
                    turtle.Position = new Vector2(100, 400);
                    shadow.position = new Vector2(164, 464);
                }
            }
            if (flagtrip2 == true || flagsmack2 == true)
            {
                //same for P2
                girdle.Position.X -= (6 * speedFactor);
                shadow2.position.X -= (6 * speedFactor);
                //End of the screen to the left
                if (girdle.Position.X < -500)
                {
                    flagtrip2 = false;
                    flagsmack2 = false;
                    flagJumping2 = false;
                    countJump2 = 0;
                    flagFalling2 = false;
                    flagInvinsible2 = true;
                    lives2 -= 1;
                    // P2 uses the same indexing: the first loss hides Shells2[2] at x 960, the
                    // shell nearest the centre.
                    Shells2[lives2].alive = false;
                    girdle.Position = new Vector2(100, 450);
                    shadow2.position = new Vector2(164, 514);
                }
            }

        }

        /// <summary>
        /// Tests each player's ground box, built from the shadow rather than the sprite, against
        /// every slot of the three pools. Hurdles count only when the player is neither jumping nor
        /// falling; walls and top walls count in the air too. A hit with lives left starts a trip
        /// or smack, and a hit with none left sets that player's game over flag.
        /// </summary>
        void checkCollisions()
        {
            // Skipped while this player is invincible, tripped or smacked. A player already hit
            // cannot be hit again until the respawn and its 200 invincible frames have passed.
            if (flagInvinsible == false && flagsmack == false && flagtrip == false) //for P1
            {
                //turtle needs a bounding box as well, so we create a rectangle object
                Rectangle shadowBounds = new Rectangle(
                                            (int)shadow.position.X, //x
                                            (int)shadow.position.Y + 96, //y
                                            110, //width - change -# to adjust offset from image
                                            shadow.sprite.Height - 96); //height
                //compare with every obstacle. first we need an array of the objects to perform the collision detection on
                foreach (GameObject objectB in Hurdles) //look at the Hurdles
                {
                    // The rectangles treat position as a top-left corner. The player box starts 96
                    // px below the shadow's position and is 110 px wide, and each obstacle box
                    // drops its leftmost 32 px. Sizes come from the slot's own sprite on every
                    // level, even where Draw paints Log, Rex, Deer or Threehorn at that spot.
                    Rectangle objectBBounds = new Rectangle((int)objectB.position.X + 32,
                        (int)objectB.position.Y, //part where we can jump/land on
                        objectB.sprite.Width - 32, //change -# to adjust offset from image
                        objectB.sprite.Height);
                    //check for intersecting backing boxes between player and objects
                    if (shadowBounds.Intersects(objectBBounds))
                    {
                        // Jumping or falling clears a hurdle, because the shadow box stays on the
                        // ground during the jump.
                        if (!flagJumping && !flagFalling) //if P1 is moving and penetrates the hurdle
                        {
                            if (lives > 0) //check how many lives he has left, otherwise game over
                            {
                                soundCollide.Play();
                                flagtrip = true; //he has lives so we take one away
                            }
                            else
                            {
                                // soundHTGO plays only in two-player mode, for the first player to
                                // go out. The end-of-run block plays soundGameOver once both are
                                // out.
                                if (flagGameOver == false && flagGameOver2 == false && flag2Player == true)
                                {
                                    soundHTGO.Play();
                                }
                                flagGameOver = true; //no lives, we play game over animation until we reset in the interm
                            }
                        }
                    }
                }
                foreach (GameObject objectB in Walls) //look at the Walls
                {
                    // Walls ignore their top 75 px and top walls their bottom 40 px, so only a box
                    // overlapping the rest of the sprite counts as a hit.
                    Rectangle objectBBounds = new Rectangle((int)objectB.position.X + 32,
                        (int)objectB.position.Y + 75, //offset the wall to be lower
                        objectB.sprite.Width - 32, //change -# to adjust offset from image
                        objectB.sprite.Height - 75);
                    //check the player penetrating them
                    if (shadowBounds.Intersects(objectBBounds))
                    {
                        //P1 logic for wall sprites
                        if (lives > 0)
                        {
                            shadow.position.X += 32; //skip over the wall after he has been knocked
                            soundCollide.Play();
                            // Several obstacles hit in one frame can set both flagtrip and
                            // flagsmack. moveObstacles still takes one life, and Draw shows the
                            // smack image because it checks smack first.
                            flagsmack = true; //flag knock back, to begin animationn
                        }
                        else
                        {
                            if (flagGameOver == false && flagGameOver2 == false && flag2Player == true)
                            {
                                soundHTGO.Play();
                            }
                            flagGameOver = true;
                        }
                    }
                }
                foreach (GameObject objectB in TopWalls) //look at the top walls
                {
                    Rectangle objectBBounds = new Rectangle((int)objectB.position.X + 32,
                        (int)objectB.position.Y,
                        objectB.sprite.Width - 32, //change -# to adjust offset from image
                        objectB.sprite.Height - 40);
                    //check the player penetrating them
                    if (shadowBounds.Intersects(objectBBounds))
                    {
                        //P1 logic for wall sprites
                        if (lives > 0)
                        {
                            shadow.position.X += 32;
                            soundCollide.Play();
                            flagsmack = true;
                        }
                        else
                        {
                            if (flagGameOver == false && flagGameOver2 == false && flag2Player == true)
                            {
                                soundHTGO.Play();
                            }
                            flagGameOver = true;
                        }
                    }
                }
            }
            if (flagInvinsible == true) //when a collision occurs, fake invinsibility instead of ignoring the current collision. This gave me difficulties.
            {
                countInvinsible--;
                if (countInvinsible == 0)
                {
                    countInvinsible = 200; //reset the counter variable, close the door, so the player cant be hit again and die for no reason
                    flagInvinsible = false; //turn off invinsibility after 200/60 seconds (over 3 seconds) after a successful hit      
                }
            }
            if (flag2Player == true)
            {
                //duplicate copy/paste logic from above but for the sake of P2 and using variables int he logic for P2
                if (flagInvinsible2 == false && flagsmack2 == false && flagtrip2 == false) //for P2
                {
                    //turtle needs a bounding box as well, so we create a rectangle object
                    Rectangle shadowBounds = new Rectangle(
                                                (int)shadow2.position.X, //x
                                                (int)shadow2.position.Y + 96, //y
                                                110, //width - change -# to adjust offset from image
                                                shadow2.sprite.Height - 96); //height
                    //compare with every obstacle. first we need an array of the objects to perform the collision detection on
                    foreach (GameObject objectB in Hurdles) //look at the Hurdles
                    {
                        Rectangle objectBBounds = new Rectangle((int)objectB.position.X + 32,
                            (int)objectB.position.Y, //part where we can jump/land on
                            objectB.sprite.Width - 32, //change -# to adjust offset from image
                            objectB.sprite.Height);
                        //check for intersecting backing boxes between player and objects
                        if (shadowBounds.Intersects(objectBBounds))
                        {
                            if (!flagJumping2 && !flagFalling2) //if P2 is moving and penetrates the hurdle
                            {
                                if (lives2 > 0)
                                {
                                    soundCollide.Play();
                                    flagtrip2 = true; //flag trip, triggers animation
                                }
                                else
                                {
                                    if (flagGameOver == false && flagGameOver2 == false && flag2Player == true)
                                    {
                                        soundHTGO.Play();
                                    }
                                    flagGameOver2 = true;
                                }
                            }
                        }
                    }
                    foreach (GameObject objectB in Walls) //look at the Walls
                    {
                        Rectangle objectBBounds = new Rectangle((int)objectB.position.X + 32,
                            (int)objectB.position.Y + 75,
                            objectB.sprite.Width - 32, //change -# to adjust offset from image
                            objectB.sprite.Height - 75);
                        //check the player penetrating them
                        if (shadowBounds.Intersects(objectBBounds))
                        {
                            //P2 logic for wall sprites
                            if (lives2 > 0)
                            {
                                shadow2.position.X += 32; //skip over wall
                                soundCollide.Play();
                                flagsmack2 = true;
                            }
                            else
                            {
                                if (flagGameOver == false && flagGameOver2 == false && flag2Player == true)
                                {
                                    soundHTGO.Play();
                                }
                                flagGameOver2 = true;
                            }
                        }
                    }
                    foreach (GameObject objectB in TopWalls) //look at the top walls
                    {
                        Rectangle objectBBounds = new Rectangle((int)objectB.position.X + 32,
                            (int)objectB.position.Y,
                            objectB.sprite.Width - 32, //change -# to adjust offset from image
                            objectB.sprite.Height - 40);
                        //check the player penetrating them
                        if (shadowBounds.Intersects(objectBBounds))
                        {
                            //P2 logic for wall sprites
                            if (lives2 > 0)
                            {
                                shadow2.position.X += 32;
                                soundCollide.Play();
                                flagsmack2 = true;
                            }
                            else
                            {
                                if (flagGameOver == false && flagGameOver2 == false && flag2Player == true)
                                {
                                    soundHTGO.Play();
                                }
                                flagGameOver2 = true;
                            }
                        }
                    }
                }
                if (flagInvinsible2 == true) //after we are knocked, we are invinsible for 200/60 seconds. reason being to skip over the barrier, no more double trips when you run into them (very hard!)
                {
                    countInvinsible2--;
                    if (countInvinsible2 == 0)
                    {
                        countInvinsible2 = 200;
                        flagInvinsible2 = false;
                    }
                }
            }
        }
        /// <summary>
        /// Returns to the title menu from any point. It clears game over, pause and gameplay, stops
        /// the current track, and restores lives, shells, speed, player positions, spawn and metre
        /// counters and both lock-ins, then saves the three bests. It leaves level, selectorpos,
        /// score, score2, kids mode and the instruction flags untouched, so the menu shows the last
        /// run on the last level. Callers on other screens clear their own flags after calling it.
        /// </summary>
        void ResetEverything()
        {
            countTransition = 200; //reset countdown for transitions

            //flag resetting
            flagGameOver = false;
            flagGameOver2 = false;
            flagGameplay = false;
            flagMenu = true;
            flagPaused = false;
            // Only the current level's track is ever playing, so stopping by level covers it.
            if (level == 1) instMusic.Stop();
            if (level == 2) instMusic2.Stop();
            if (level == 3) instMusic3.Stop();
            flagMusicPlaying = false;
            flagGameOverPlaying = false;


            //reset the lives (shells) that represent each life remaining under each player
            for (int i = 0; i < Shells.Length; i++)
            {
                Shells[i].alive = true;
            }

            for (int i = 0; i < Shells2.Length; i++)
            {
                Shells2[i].alive = true;
            }

            //moving all the walls and hurdles off the screen
            for (int i = 0; i < Walls.Length; i++) 
            {
                Walls[i].position = new Vector2(1500, -500);
            }

            for (int i = 0; i < TopWalls.Length; i++)
            {
                TopWalls[i].position = new Vector2(1500, -500);
            }

            for (int i = 0; i < Hurdles.Length; i++)
            {
                Hurdles[i].position = new Vector2(1500, -500);
            }

            //reset variables
            distance = 0; //this is meter ran
            lives = 3;
            lives2 = 3;
            speedFactor = 1;
            footspeed = 0;

            //reset player objects
            turtle.Position = new Vector2(100, 400);
            girdle.Position = new Vector2(100, 450);
            shadow.position = new Vector2(164, 464);
            shadow2.position = new Vector2(164, 514);

            //reset flags for characters
            flagJumping = false;
            flagJumping2 = false;
            flagFalling = false;
            flagFalling2 = false;
            flagInvinsible = false;
            flagsmack = false;
            flagtrip = false;
            flagInvinsible2 = false;
            flagsmack2 = false;
            flagtrip2 = false;

            //reset jumping offsets
            countJump = 0;
            countJump2 = 0;

            //reset generator
            countHurdle = 0;
            countObstacles = 0;
            // Matching topGenerate at 100 means the next run's first obstacle comes 100 gameplay
            // frames after the instructions close or play begins.
            countGenerate = 100;
            topGenerate = 100;

            //reset meter
            countMeter = 100;
            topMeter = 100;

            //if someone hits BACK, we want to clear the state, otherwise it'd remain in a locked in state.
            flagControllerLockedIn = false;
            flagController2LockedIn = false;

            flag2Player = false;
            //save at the end just in case we hit back functions doing a save, save at the end if someone gets a new hiscore
            SaveGame(device, hiscore, hiscore2, hiscore3); 
        }

        /// <summary>
        /// Looks up the profile on the pad that pressed Y and overwrites gamer with it. With no
        /// profile it opens a one-pane sign-in. With a local profile it shows a warning box,
        /// completed later in ConfirmWarning. With a Live profile it opens the marketplace for that
        /// pad.
        /// </summary>
        void UnlockFullGame(PlayerIndex index)
        {
            gamer = SignedInGamer.SignedInGamers[index];
            if (gamer == null)
            {
                Guide.ShowSignIn(1, false);
            }
            else
            {
                if (!gamer.IsSignedInToLive)
                {
                    string title = "Oh noes!";
                    string message = "Unfortunately, you're currently using a local profile.  You will need to sign in to an Xbox Live enabled profile that is allowed to purchase content before continuing.";

                    string[] buttons = new string[] { "Sounds good!  I'll be right back." };

                    // BeginShowMessageBox returns at once and the title menu keeps running.
                    // ConfirmWarning receives the result when the player closes the box.
                    Guide.BeginShowMessageBox(title, message, buttons, 0, MessageBoxIcon.Warning, new AsyncCallback(ConfirmWarning), null);
                }
                else
                {
                    if (gamer != null && gamer.IsSignedInToLive)
                    {
                        Guide.ShowMarketplace(index);
                    }
                }
            }
        }

        /// <summary>
        /// Pairs each BeginShowMessageBox from UnlockFullGame with its EndShowMessageBox. Only one
        /// button is offered, so there is no choice to read. The parameter hides the field of the
        /// same name, so the storage-selector result is not touched.
        /// </summary>
        void ConfirmWarning(IAsyncResult result)
        {
            Guide.EndShowMessageBox(result);
        }

        //create a save game if it doesnt exist
        static void CreateSave(StorageDevice device)
        {
            // Opens the title's container on the chosen device and creates an empty save file only
            // if none exists; the container is disposed either way. An empty file is what
            // LoadGame's catch turns into the 50 m default.
            if (device != null && device.IsConnected == true)
            {
                StorageContainer container = device.OpenContainer("Hurdle Turtle LP1");

                string filename = Path.Combine(container.Path, "HTLP1savefile.sav");

                if (!File.Exists(filename))
                {
                    FileStream fileS = File.Create(filename);
                    fileS.Close();
                }
                container.Dispose();
            }
        }

        //these two store the local hiscores of each level
        void SaveGame(StorageDevice device, int hiscore, int hiscore2, int hiscore3)
        {
            // The parameters hide the fields of the same names, so the saved values are whatever
            // the caller passes; ResetEverything passes the current bests. FileMode.Create
            // replaces any existing file, so the save holds only the latest three values, written
            // as XML by XmlSerializer.
            if (device != null && device.IsConnected == true)
            {
                SaveGameData data = new SaveGameData();
                data.BigScore = hiscore;
                data.BigScore2 = hiscore2;
                data.BigScore3 = hiscore3;

                StorageContainer container = device.OpenContainer("Hurdle Turtle LP1");
                string filename = Path.Combine(container.Path, "HTLP1savefile.sav");

                FileStream fileWrite = File.Open(filename, FileMode.Create);
                XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
                serializer.Serialize(fileWrite, data);

                fileWrite.Close();
                container.Dispose();    
            }
        }

        /// <summary>
        /// Returns the level-1 best and, as a side effect, sets hiscore2 and hiscore3. With no
        /// usable device it returns 50 and leaves both fields as they were. With no save file it
        /// sets both fields to 50 and returns 50.
        /// </summary>
        int LoadGame(StorageDevice device)
        {
            if (device != null && device.IsConnected == true)
            {
                StorageContainer container = device.OpenContainer("Hurdle Turtle LP1");
                string filename = Path.Combine(container.Path, "HTLP1savefile.sav");

                if (File.Exists(filename) == false)
                {
                    container.Dispose();

                    hiscore2 = 50;
                    hiscore3 = 50;
                    return 50;
                }

                FileStream fileRead = File.Open(filename, FileMode.Open, FileAccess.Read);
                XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));

                SaveGameData data;
                try
                {
                    data = (SaveGameData)serializer.Deserialize(fileRead);
                }
                catch (InvalidOperationException)
                {
                    // An empty or cut-short save reads as no save: the 50 m floor.
                    data = new SaveGameData();
                    data.BigScore = 50;
                }

                fileRead.Close();
                container.Dispose();

                // Stored level-2 and level-3 bests below 50 are raised to 50: 30 becomes 50, and
                // 120 stays 120. After a failed read both are 0 in the fresh struct, so both
                // become 50.
                if (data.BigScore2 > 49)
                    hiscore2 = data.BigScore2;
                else
                    hiscore2 = 50;
                if (data.BigScore3 > 49)
                    hiscore3 = data.BigScore3;
                else
                    hiscore3 = 50;
                return data.BigScore;
            }
            return 50;
        }

        /// <summary>
        /// Three ints, one per level, that XmlSerializer writes and reads as the whole save file.
        /// BigScore maps to hiscore, BigScore2 to hiscore2 and BigScore3 to hiscore3.
        /// </summary>
        [Serializable]
        public struct SaveGameData
        {
            public int BigScore;
            public int BigScore2;
            public int BigScore3;
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Draws each frame in one SpriteBatch pass over a black clear, testing the same flags
            // Update uses. Later draws cover earlier ones, so the order of blocks, and of calls
            // within the gameplay block, decides what appears in front.
            GraphicsDevice.Clear(Color.Black);

            spriteBatch.Begin();

            if (flagSplashPrivanix)
            {
                spriteBatch.Draw(splashPrivanix.sprite, splashPrivanix.position, null, Color.White, splashPrivanix.rotation, splashPrivanix.center, 1.0f, SpriteEffects.None, 0.0f);
            }
            if (flagSplashTaldaria) //checked before menu, first in draw queue thus drawn over by every other method
            {
                spriteBatch.Draw(splashTaldaria.sprite, splashTaldaria.position, null, Color.White, splashTaldaria.rotation, splashTaldaria.center, 1.0f, SpriteEffects.None, 0.0f);
            }
            if (!flagGameplay && !flagPaused && flagMenu && !flagHiScores && !flagCredits)
            {

                spriteBatch.Draw(menu.sprite, menu.position, null, Color.White, menu.rotation, menu.center, 1.0f, SpriteEffects.None, 0.0f);
                // The unlock prompt appears only in trial mode, where Y on the menu reaches
                // UnlockFullGame.
                if (Guide.IsTrialMode)
                {
                    spriteBatch.Draw(pressY.sprite, pressY.position, null, Color.White, pressY.rotation, pressY.center, 1.0f, SpriteEffects.None, 0.0f);
                }
                //display hiscores by level, while also alternating SCORE DISTANCE, HARD DISTANCE, INSANE DISTANCE... which one to display
                spriteBatch.DrawString(font, "1P", new Vector2(200, hiscoreDrawPoint.Y * graphics.GraphicsDevice.Viewport.Height + 30), Color.Red);
                // score and score2 here are from the last run, because ResetEverything leaves
                // them. {0:D4} pads to four digits, so 57 prints as 0057m.
                spriteBatch.DrawString(font, string.Format("{0:D4}m", score), new Vector2(170, hiscoreDrawPoint.Y * graphics.GraphicsDevice.Viewport.Height + 60), Color.White);

                spriteBatch.DrawString(font, "2P", new Vector2(1040, hiscoreDrawPoint.Y * graphics.GraphicsDevice.Viewport.Height + 30), Color.Red);
                spriteBatch.DrawString(font, string.Format("{0:D4}m", score2), new Vector2(1010, hiscoreDrawPoint.Y * graphics.GraphicsDevice.Viewport.Height + 60), Color.White);

                spriteBatch.DrawString(font, "BEST DISTANCE", new Vector2(graphics.GraphicsDevice.Viewport.Width / 2-130, hiscoreDrawPoint.Y * graphics.GraphicsDevice.Viewport.Height + 30), Color.Red);
                // The best shown here follows level, the last level chosen on the level select
                // screen, which is 1 until one is chosen.
                switch (level)
                {
                    case 1:
                        spriteBatch.DrawString(font, "(NORMAL)", new Vector2(graphics.GraphicsDevice.Viewport.Width / 2-80, hiscoreDrawPoint.Y * graphics.GraphicsDevice.Viewport.Height + 60), Color.Red);
                        spriteBatch.DrawString(font, string.Format("{0:D4}m", hiscore), new Vector2(graphics.GraphicsDevice.Viewport.Width / 2-50, hiscoreDrawPoint.Y * graphics.GraphicsDevice.Viewport.Height + 90), Color.White);
                        break;
                    case 2:
                        spriteBatch.DrawString(font, "(HARD)", new Vector2(graphics.GraphicsDevice.Viewport.Width / 2-60, hiscoreDrawPoint.Y * graphics.GraphicsDevice.Viewport.Height + 60), Color.Red);
                        spriteBatch.DrawString(font, string.Format("{0:D4}m", hiscore2), new Vector2(graphics.GraphicsDevice.Viewport.Width / 2-50, hiscoreDrawPoint.Y * graphics.GraphicsDevice.Viewport.Height + 90), Color.White);
                        break;
                    case 3:
                        spriteBatch.DrawString(font, "(INSANE)", new Vector2(graphics.GraphicsDevice.Viewport.Width / 2-80, hiscoreDrawPoint.Y * graphics.GraphicsDevice.Viewport.Height + 60), Color.Red);
                        spriteBatch.DrawString(font, string.Format("{0:D4}m", hiscore3), new Vector2(graphics.GraphicsDevice.Viewport.Width / 2-50, hiscoreDrawPoint.Y * graphics.GraphicsDevice.Viewport.Height + 90), Color.White);
                        break;

                }

            }
            if (flagPlayerSelect == true)
            {
                spriteBatch.Draw(black.sprite, black.position, null, Color.White, black.rotation, black.center, 1.0f, SpriteEffects.None, 0.0f);
                // In trial mode a second image is drawn over the plain black one.
                if (Guide.IsTrialMode)
                {
                    spriteBatch.Draw(blacktrial.sprite, blacktrial.position, null, Color.White, blacktrial.rotation, blacktrial.center, 1.0f, SpriteEffects.None, 0.0f);
                }
                // Until P1 locks in, the P1 column shows the Start prompt and the P2 column a wait
                // sign. Afterwards P1 shows as selected, P2 shows its Start prompt or selected,
                // and the press-A prompt appears.
                if (flagControllerLockedIn == false)
                {
                    spriteBatch.Draw(pressStart.sprite, pressStart.position, null, Color.White, pressStart.rotation, pressStart.center, 1.0f, SpriteEffects.None, 0.0f);
                    spriteBatch.Draw(wait.sprite, wait.position, null, Color.White, wait.rotation, wait.center, 1.0f, SpriteEffects.None, 0.0f);
                }
                else
                {
                    if (flagControllerLockedIn == true)
                    {
                        spriteBatch.Draw(selected.sprite, selected.position, null, Color.White, selected.rotation, selected.center, 1.0f, SpriteEffects.None, 0.0f);
                        if(flagController2LockedIn == false)
                        {
                            spriteBatch.Draw(pressStart2.sprite, pressStart2.position, null, Color.White, pressStart2.rotation, pressStart2.center, 1.0f, SpriteEffects.None, 0.0f);
                        }
                        else
                        {
                            if (flagController2LockedIn == true)
                            {
                                spriteBatch.Draw(selected2.sprite, selected2.position, null, Color.White, selected2.rotation, selected2.center, 1.0f, SpriteEffects.None, 0.0f);
                            }
                        }
                        spriteBatch.Draw(pressA.sprite, pressA.position, null, Color.White, pressA.rotation, pressA.center, 1.0f, SpriteEffects.None, 0.0f);
                    }
                }
            }
            if (flagLevelSelect == true)
            {
                if (Guide.IsTrialMode == false) spriteBatch.Draw(levelselect.sprite, levelselect.position, null, Color.White, levelselect.rotation, levelselect.center, 1.0f, SpriteEffects.None, 0.0f);
                else spriteBatch.Draw(levelselectTrial.sprite, levelselectTrial.position, null, Color.White, levelselectTrial.rotation, levelselectTrial.center, 1.0f, SpriteEffects.None, 0.0f);
                selector.DrawFrame(spriteBatch, selector.Position, false);
                spriteBatch.DrawString(font, string.Format("BEST: {0:D4}m", hiscore), new Vector2(1000, 150), Color.Lime);
                // Outside trial mode the three bests are colour-coded lime, orange and red by
                // level. In trial mode levels 2 and 3 are drawn in white.
                if (!Guide.IsTrialMode)
                {
                    spriteBatch.DrawString(font, string.Format("BEST: {0:D4}m", hiscore2), new Vector2(1000, 340), Color.Orange);
                    spriteBatch.DrawString(font, string.Format("BEST: {0:D4}m", hiscore3), new Vector2(1000, 530), Color.Red);
                }
                else
                {
                    if (Guide.IsTrialMode == true)
                    {
                        spriteBatch.DrawString(font, string.Format("BEST: {0:D4}m", hiscore2), new Vector2(1000, 340), Color.White);
                        spriteBatch.DrawString(font, string.Format("BEST: {0:D4}m", hiscore3), new Vector2(1000, 530), Color.White);
                    }
                }
            }
            if (flagGameplay && !flagPaused && !flagMenu && !flagHiScores && !flagCredits)
            {
                //parallax background layers to draw depending on the level
                switch (level)
                {
                    // The back layer comes first: the level background, its ground lines or table
                    // legs, and the sun or moon. The far parallax pair is drawn next, over them.
                    case 1:
                        spriteBatch.Draw(background.sprite, background.position, null, Color.White, background.rotation, background.center, 1.0f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(StreetLines.sprite, StreetLines.position, null, Color.White, StreetLines.rotation, StreetLines.center, 1.0f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(StreetLines2.sprite, StreetLines2.position, null, Color.White, StreetLines2.rotation, StreetLines2.center, 1.0f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(sun.sprite, sun.position, null, Color.White, sun.rotation, sun.center, 1.0f, SpriteEffects.None, 0.0f);
                        break;
                    case 2:
                        spriteBatch.Draw(backgroundB.sprite, backgroundB.position, null, Color.White, backgroundB.rotation, backgroundB.center, 1.0f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(TableLegs.sprite, TableLegs.position, null, Color.White, TableLegs.rotation, TableLegs.center, 1.0f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(TableLegs2.sprite, TableLegs2.position, null, Color.White, TableLegs2.rotation, TableLegs2.center, 1.0f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(moon.sprite, moon.position, null, Color.White, moon.rotation, moon.center, 1.0f, SpriteEffects.None, 0.0f);

                        break;
                    case 3:
                        spriteBatch.Draw(backgroundC.sprite, backgroundC.position, null, Color.White, backgroundC.rotation, backgroundC.center, 1.0f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(sun.sprite, sun.position, null, Color.White, sun.rotation, sun.center, 1.0f, SpriteEffects.None, 0.0f);

                        break;
                }

                switch(level)
                {
                    case 1:
                        spriteBatch.Draw(range.sprite, range.position, null, Color.White, range.rotation, range.center, 1.0f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(range2.sprite, range2.position, null, Color.White, range2.rotation, range2.center, 1.0f, SpriteEffects.None, 0.0f);
                        break;
                    case 2:
                        spriteBatch.Draw(forest.sprite, forest.position, null, Color.White, forest.rotation, forest.center, 1.0f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(forest2.sprite, forest2.position, null, Color.White, forest2.rotation, forest2.center, 1.0f, SpriteEffects.None, 0.0f);
                        break;
                    case 3:
                        spriteBatch.Draw(volcanoes.sprite, volcanoes.position, null, Color.White, volcanoes.rotation, volcanoes.center, 1.0f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(volcanoes2.sprite, volcanoes2.position, null, Color.White, volcanoes2.rotation, volcanoes2.center, 1.0f, SpriteEffects.None, 0.0f);
                        break;
                }

                //the top walls and hurdles are drawn behind the players, with each level's sprite
                for (int i = 0; i < TopWalls.Length; i++)
                {
                    // The pool slots keep one set of positions on every level; only the texture
                    // drawn there changes with level, while the collision boxes do not.
                    switch (level)
                    {
                        case 1:
                            spriteBatch.Draw(TopWalls[i].sprite, TopWalls[i].position, null, Color.White, TopWalls[i].rotation, TopWalls[i].center, 1.0f, SpriteEffects.None, 0.0f);
                            break;
                        case 2:
                            spriteBatch.Draw(Deer.sprite, TopWalls[i].position, null, Color.White, TopWalls[i].rotation, TopWalls[i].center, 1.0f, SpriteEffects.None, 0.0f);
                            break;
                        case 3:
                            spriteBatch.Draw(Threehorn.sprite, TopWalls[i].position, null, Color.White, TopWalls[i].rotation, TopWalls[i].center, 1.0f, SpriteEffects.None, 0.0f);
                            break;
                    }
                }
                for (int i = 0; i < Hurdles.Length; i++)
                {
                    switch (level)
                    {
                        case 1:
                            spriteBatch.Draw(Hurdles[i].sprite, Hurdles[i].position, null, Color.White, Hurdles[i].rotation, Hurdles[i].center, 1.0f, SpriteEffects.None, 0.0f);
                            break;
                        case 2:
                            spriteBatch.Draw(Log.sprite, Hurdles[i].position, null, Color.White, Hurdles[i].rotation, Hurdles[i].center, 1.0f, SpriteEffects.None, 0.0f);
                            break;
                        case 3:
                            spriteBatch.Draw(Rex.sprite, Hurdles[i].position, null, Color.White, Hurdles[i].rotation, Hurdles[i].center, 1.0f, SpriteEffects.None, 0.0f);
                            break;
                    }
                }
                
                // Shadows are drawn before the characters, so the characters are painted over
                // them.
                if (flagGameOver == false)
                {
                    spriteBatch.Draw(shadow.sprite, shadow.position, null, transparent, shadow.rotation, shadow.center, 1.0f, SpriteEffects.None, 0.0f);
                }
                if (flag2Player == true && flagGameOver2 == false)
                {
                    spriteBatch.Draw(shadow2.sprite, shadow2.position, null, transparent, shadow2.rotation, shadow2.center, 1.0f, SpriteEffects.None, 0.0f);
                }
                //P2 is drawn behind P1 if higher up the screen
                if (shadow2.position.Y <= shadow.position.Y && flag2Player == true)
                {
                    // The two P2 blocks set the draw order by shadow depth. At the start
                    // positions, with shadow y 464 for P1 and 514 for P2, P2 is lower and is drawn
                    // after P1, in front. At equal depths P2 is drawn behind.
                    if (flagGameOver2 == false)
                    {
                        if (flagsmack2 == false && flagtrip2 == false)
                        {
                            // Invincibility changes only the last DrawFrame argument, to true.
                            // Jumping and falling both use the mid-air animation, and the two
                            // choices are otherwise the same.
                            if (flagInvinsible2 == false)
                            {
                                if (flagJumping2 == true || flagFalling2 == true)
                                {
                                    jumping2.DrawFrame(spriteBatch, girdle.Position, false);
                                }
                                else
                                {
                                    if (flagJumping2 == false && flagFalling2 == false)
                                    {
                                        girdle.DrawFrame(spriteBatch, girdle.Position, false);
                                    }
                                }
                            }
                            else
                            {
                                if (flagInvinsible2 == true)
                                {
                                    if (flagJumping2 == true || flagFalling2 == true)
                                    {
                                        jumping2.DrawFrame(spriteBatch, girdle.Position, true);
                                    }
                                    else
                                    {
                                        if (flagJumping2 == false && flagFalling2 == false)
                                        {
                                            girdle.DrawFrame(spriteBatch, girdle.Position, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (flagGameOver == false)
                {
                    if (flagsmack == false && flagtrip == false)
                    {
                        if (flagInvinsible == false)
                        {
                            if (flagJumping == true || flagFalling == true)
                            {
                                jumping.DrawFrame(spriteBatch, turtle.Position, false);
                            }
                            else
                            {
                                if (flagJumping == false && flagFalling == false)
                                {
                                    turtle.DrawFrame(spriteBatch, turtle.Position, false);
                                }
                            }
                        }
                        else
                        {
                            if (flagInvinsible == true)
                            {
                                if (flagJumping == true || flagFalling == true)
                                {
                                    jumping.DrawFrame(spriteBatch, turtle.Position, true);
                                }
                                else
                                {
                                    if (flagJumping == false && flagFalling == false)
                                    {
                                        turtle.DrawFrame(spriteBatch, turtle.Position, true);
                                    }
                                }
                            }
                        }
                    }
                }
                //P2 is drawn in front of P1 if lower on the screen
                if (shadow2.position.Y > shadow.position.Y && flag2Player == true)
                {
                    if (flagGameOver2 == false)
                    {
                        if (flagsmack2 == false && flagtrip2 == false)
                        {
                            if (flagInvinsible2 == false)
                            {
                                if (flagJumping2 == true || flagFalling2 == true)
                                {
                                    jumping2.DrawFrame(spriteBatch, girdle.Position, false);
                                }
                                else
                                {
                                    if (flagJumping2 == false && flagFalling2 == false)
                                    {
                                        girdle.DrawFrame(spriteBatch, girdle.Position, false);
                                    }
                                }
                            }
                            else
                            {
                                if (flagInvinsible2 == true)
                                {
                                    if (flagJumping2 == true || flagFalling2 == true)
                                    {
                                        jumping2.DrawFrame(spriteBatch, girdle.Position, true);
                                    }
                                    else
                                    {
                                        if (flagJumping2 == false && flagFalling2 == false)
                                        {
                                            girdle.DrawFrame(spriteBatch, girdle.Position, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Walls are drawn after the players, so a wall passes in front of a character,
                // unlike top walls and hurdles.
                for (int i = 0; i < Walls.Length; i++)
                {
                    switch (level)
                    {
                        case 1:
                            spriteBatch.Draw(Walls[i].sprite, Walls[i].position, null, Color.White, Walls[i].rotation, Walls[i].center, 1.0f, SpriteEffects.None, 0.0f);
                            break;
                        case 2:
                            spriteBatch.Draw(Deer.sprite, Walls[i].position, null, Color.White, Walls[i].rotation, Walls[i].center, 1.0f, SpriteEffects.None, 0.0f);
                            break;
                        case 3:
                            spriteBatch.Draw(Threehorn.sprite, Walls[i].position, null, Color.White, Walls[i].rotation, Walls[i].center, 1.0f, SpriteEffects.None, 0.0f);
                            break;
                    }
                }
                if (flagGameOver == false)
                {
                    // While tripped or smacked, the animations above are skipped and this single
                    // image is drawn instead, offset by (96, 64) for P1 and (64, 64) for P2. Smack
                    // is checked first.
                    if (flagsmack == true)
                    {
                        spriteBatch.Draw(turtlesmack.sprite, turtle.Position + new Vector2(96, 64), null, Color.White, turtlesmack.rotation, turtlesmack.center, 1.0f, SpriteEffects.None, 0.0f);
                    }
                    else
                    {
                        if (flagtrip == true)
                        {
                            spriteBatch.Draw(turtletrip.sprite, turtle.Position + new Vector2(96, 64), null, Color.White, turtletrip.rotation, turtletrip.center, 1.0f, SpriteEffects.None, 0.0f);
                        }
                    }
                }
                if (flagGameOver2 == false)
                {
                    if (flagsmack2 == true)
                    {
                        spriteBatch.Draw(girdlesmack.sprite, girdle.Position + new Vector2(64, 64), null, Color.White, girdlesmack.rotation, girdlesmack.center, 1.0f, SpriteEffects.None, 0.0f);
                    }
                    else
                    {
                        if (flagtrip2 == true)
                        {
                            spriteBatch.Draw(girdletrip.sprite, girdle.Position + new Vector2(64, 64), null, Color.White, girdletrip.rotation, girdletrip.center, 1.0f, SpriteEffects.None, 0.0f);
                        }
                    }
                }
                // A player who is out is drawn with the mid-air animation, at the position the
                // fly-off moves each frame.
                if (flagGameOver == true)
                {
                    jumping.DrawFrame(spriteBatch, turtle.Position, false);
                }
                if (flagGameOver2 == true)
                {
                    jumping2.DrawFrame(spriteBatch, girdle.Position, false);
                }
                // Only shells still marked alive are drawn, so each lost life removes one shell
                // from the row.
                for (int i = 0; i < Shells.Length; i++)
                {
                    if (Shells[i].alive == true)
                    {
                        spriteBatch.Draw(Shells[i].sprite, Shells[i].position, null, Color.White, Shells[i].rotation, Shells[i].center, 1.0f, SpriteEffects.None, 0.0f);
                    }
                }
                spriteBatch.DrawString(font, string.Format("1P DISTANCE: {0:D4}m", score), scoreDrawPoint, Color.White);

                // The format string has no placeholder, so the flag argument is not printed and
                // the text is always GAME OVER.
                if (flagGameOver == true) spriteBatch.DrawString(font, string.Format("GAME OVER", flagGameOver), gameoverDrawPoint, Color.Red);

                //P2 lives and score
                if (flag2Player == true)
                {
                    for (int i = 0; i < Shells2.Length; i++)
                    {
                        if (Shells2[i].alive == true)
                        {
                            spriteBatch.Draw(Shells2[i].sprite, Shells2[i].position, null, Color.White, Shells2[i].rotation, Shells2[i].center, 1.0f, SpriteEffects.None, 0.0f);
                        }
                    }

                    spriteBatch.DrawString(font, string.Format("2P DISTANCE: {0:D4}m", score2), score2DrawPoint, Color.White);
                    if (flagGameOver2 == true) spriteBatch.DrawString(font, string.Format("GAME OVER", flagGameOver), gameover2DrawPoint, Color.Red);
                }

                // Shows the best for the running level at the bottom centre, rising live as the
                // run passes it.
                switch (level)
                {
                    case 1:
                        spriteBatch.DrawString(font, string.Format("BEST: {0:D4}m", hiscore), new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 100, ingamehiscoreDrawPoint.Y * graphics.GraphicsDevice.Viewport.Height + 30), Color.White);
                        break;
                    case 2:
                        spriteBatch.DrawString(font, string.Format("BEST: {0:D4}m", hiscore2), new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 100, ingamehiscoreDrawPoint.Y * graphics.GraphicsDevice.Viewport.Height + 30), Color.White);
                        break;
                    case 3:
                        spriteBatch.DrawString(font, string.Format("BEST: {0:D4}m", hiscore3), new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 100, ingamehiscoreDrawPoint.Y * graphics.GraphicsDevice.Viewport.Height + 30), Color.White);
                        break;

                }
                // Instructions are drawn last in the gameplay block, so they cover the whole scene
                // until A clears the flag.
                if (flagHowToPlay == true && level == 1)
                {
                    spriteBatch.Draw(howtoplay.sprite, howtoplay.position, null, Color.White, howtoplay.rotation, howtoplay.center, 1.0f, SpriteEffects.None, 0.0f);
                }
                if (flagHowToPlay2 == true && level == 2)
                {
                    spriteBatch.Draw(howtoplayB.sprite, howtoplayB.position, null, Color.White, howtoplayB.rotation, howtoplayB.center, 1.0f, SpriteEffects.None, 0.0f);
                }
                if (flagHowToPlay3 == true && level == 3)
                {
                    spriteBatch.Draw(howtoplayC.sprite, howtoplayC.position, null, Color.White, howtoplayC.rotation, howtoplayC.center, 1.0f, SpriteEffects.None, 0.0f);
                }
            }
            if (!flagGameplay && flagPaused && !flagMenu && !flagHiScores && !flagCredits)
            {
                // The gameplay block needs flagGameplay, so while paused only this image is drawn
                // over black.
                spriteBatch.Draw(pause.sprite, pause.position, null, Color.White, pause.rotation, pause.center, 1.0f, SpriteEffects.None, 0.0f);
            }
            // Shown through the 200-frame end-of-run wait. The gameplay block is skipped while
            // flagGameplay is false, so this image sits over black.
            if (flag2Player == true && flagGameOver == true && flagGameOver2 == true || flag2Player == false && flagGameOver == true)
            {
                spriteBatch.Draw(gameover.sprite, gameover.position, null, Color.White, gameover.rotation, gameover.center, 1.0f, SpriteEffects.None, 0.0f);
            }

            if (!flagGameplay && !flagPaused && !flagMenu && !flagHiScores && flagCredits == true)
            {
                spriteBatch.Draw(credits.sprite, credits.position, null, Color.White, credits.rotation, credits.center, 1.0f, SpriteEffects.None, 0.0f);
            }
            // Drawn last, so the 8-bit screen covers anything else drawn this frame.
            if (flag8bit == true)
            {
                spriteBatch.Draw(Series8bit.sprite, Series8bit.position, null, Color.White, Series8bit.rotation, Series8bit.center, 1.0f, SpriteEffects.None, 0.0f);
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
