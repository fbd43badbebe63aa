// Ninja Dojo (N): the start menu, the cursor and a round, on scenes built as the game's scenes join its scripts.
using System.Linq;
using NinjaDojo;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class NinjaDojoTests : EngineTest
{
    /// <summary>
    /// These shorthands wrap LauncherScenes.UI: Images builds n images named name0 to name(n-1),
    /// Panel builds one panel set active or inactive.
    /// </summary>
    static GameObject UI(string name, Transform parent, params System.Type[] types) { return LauncherScenes.UI(name, parent, types); }
    static Image[] Images(string name, Transform parent, int n) { return Enumerable.Range(0, n).Select(i => UI(name + i, parent, typeof(Image)).GetComponent<Image>()).ToArray(); }
    static AudioSource Audio(Transform parent) { return UI("Audio", parent, typeof(AudioSource)).GetComponent<AudioSource>(); }
    static Animator Anim(string name, Transform parent) { return UI(name, parent, typeof(Animator)).GetComponent<Animator>(); }
    static GameObject Panel(string name, Transform parent, bool active) { var p = UI(name, parent, typeof(RectTransform)); p.SetActive(active); return p; }
    static Button Btn(string name, Transform parent, float x, float y, UnityEngine.Events.UnityAction onClick)
    {
        var b = UI(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        ((RectTransform)b.transform).anchoredPosition = new Vector2(x, y);
        b.onClick.AddListener(onClick);
        return b;
    }
    /// <summary>The digits the shown number images spell (sprites "ND/n0".."ND/n9").</summary>
    static string Shown(Image[] images) { return string.Concat(images.Where(i => i.enabled).Select(i => i.sprite.name.Last())); }
    /// <summary>
    /// Parenting without keeping the world position and then setting the world position puts the
    /// object at pos whatever its parent is.
    /// </summary>
    static GameObject Solid(string name, string tag, Transform parent, Vector3 pos, Vector3 size)
    {
        var go = new GameObject(name, typeof(BoxCollider), typeof(MeshRenderer)) { tag = tag };
        go.transform.SetParent(parent, false);
        go.transform.position = pos;
        go.GetComponent<BoxCollider>().size = size;
        return go;
    }

    class StartScene { public StartSceneProcessManager menu; public UiUpdate ui; public CursorController cursor; public Button setting, back, level, enter, quit, vibrationOff; }

    /// <summary>The "StartScene": start, setting and level panels, the experience digits and the cursor "shoot" on an overlay canvas.</summary>
    static StartScene BuildStart()
    {
        var s = new StartScene();
        var root = new GameObject("StartScene");
        // The root stays inactive while fields are assigned; activating it at the end starts every
        // script with its references already set.
        root.SetActive(false);
        var canvas = UI("Canvas", root.transform, typeof(RectTransform), typeof(Canvas), typeof(GraphicRaycaster)).GetComponent<Canvas>();
        var m = s.menu = root.AddComponent<StartSceneProcessManager>();
        m.m_startPanel = Panel("StartPanel", canvas.transform, true);
        m.m_settingPanel = Panel("SettingPanel", canvas.transform, false);
        m.m_levelPanel = Panel("LevelPanel", canvas.transform, false);
        // Five volume buttons 100 px apart at y -200. Select gives each lambda its own i, so
        // button i calls AdjustVolume(i) rather than all of them sharing one index.
        m.m_volumeButton = Enumerable.Range(0, 5).Select(i => Btn("Volume" + i, m.m_settingPanel.transform, -200 + 100 * i, -200, () => m.AdjustVolume(i))).ToArray();
        // ShakeOff comes first and ShakeOn second; turning vibration off is expected to show index
        // 0.
        m.m_shakeToggle = new[] { Panel("ShakeOff", m.m_settingPanel.transform, true), Panel("ShakeOn", m.m_settingPanel.transform, true) };
        s.vibrationOff = Btn("Vibration", m.m_settingPanel.transform, 0, 200, () => m.EnableVibrationOrNot(0));
        m.m_audioSouces = new[] { Audio(root.transform), Audio(root.transform) };
        m.m_panelSwitchAnimator = Anim("PanelSwitch", canvas.transform);
        m.m_leafEffect = new GameObject("Leaf");
        m.m_leafEffect.transform.SetParent(root.transform);
        // On the start panel Setting is at x 240, Level at 0 and Quit at -240; Back on the setting
        // panel is at -240. The cursor tests steer to these spots.
        s.setting = Btn("Setting", m.m_startPanel.transform, 240, 0, () => m.PanelSwitch("setting"));
        s.level = Btn("Level", m.m_startPanel.transform, 0, 0, () => m.PanelSwitch("level"));
        s.quit = Btn("Quit", m.m_startPanel.transform, -240, 0, m.QuitGame);
        s.back = Btn("Back", m.m_settingPanel.transform, -240, 0, () => m.PanelSwitch("start"));
        s.enter = Btn("Dojo1", m.m_levelPanel.transform, 0, 0, () => m.SelectLevelAndEnter("GameScene"));
        var cursorGo = UI("shoot", canvas.transform, typeof(Image));
        s.cursor = cursorGo.AddComponent<CursorController>();
        s.cursor.m_canvas = canvas;
        s.cursor.m_enableGyro = true;
        var ui = s.ui = root.AddComponent<UiUpdate>();
        ui.m_laterns = new[] { Panel("Latern0", canvas.transform, true), Panel("Latern1", canvas.transform, true) };
        ui.m_laternLight = Images("Light", canvas.transform, 2);
        // The digit sprites ND/n0 to ND/n9 are indexed by digit, which Shown relies on.
        ui.m_numberSprites = Enumerable.Range(0, 10).Select(i => Resources.Load<Sprite>("ND/n" + i)).ToArray();
        ui.m_expImages = Images("Exp", canvas.transform, 5);
        ui.m_dojoTextAnimator = Anim("DojoText", canvas.transform);
        ui.m_dojoButton = s.level;
        ui.cursorScript = s.cursor;
        root.SetActive(true);
        return s;
    }

    [Fact]
    public void N1_StartMenuSwitchesPanelsSavesVolumeAndEntersLevel()
    {
        PlayerPrefs.SetInt("ND_exp", 345);
        PlayerPrefs.SetInt("ND_volume", 40);
        var s = BuildStart();
        EngineLoop.Step();
        Assert.Equal("345", Shown(s.ui.m_expImages));
        // A saved ND_volume of 40 sets the first audio source to 0.4.
        Assert.Equal(0.4f, s.menu.m_audioSouces[0].volume, 3);

        s.setting.onClick.Invoke();
        Assert.True(s.menu.m_settingPanel.activeSelf);
        Assert.False(s.menu.m_startPanel.activeSelf);
        // Button 3 saves 80; the buttons up to the chosen one stay opaque and the last one turns
        // transparent.
        s.menu.m_volumeButton[3].onClick.Invoke();
        Assert.Equal(80, PlayerPrefs.GetInt("ND_volume"));
        Assert.Equal(new[] { 1f, 1f, 1f, 1f, 0f }, s.menu.m_volumeButton.Select(b => b.image.color.a));
        s.vibrationOff.onClick.Invoke();
        Assert.Equal(0, PlayerPrefs.GetInt("ND_isEnableVibration"));
        Assert.True(s.menu.m_shakeToggle[0].activeSelf);

        s.back.onClick.Invoke();
        s.level.onClick.Invoke();
        Assert.True(s.menu.m_levelPanel.activeSelf);
        // Entering the level waits: after 1 s GameScene is not loaded yet, and by 2 s it is.
        s.enter.onClick.Invoke();
        EngineLoop.Run(1f);
        Assert.DoesNotContain("GameScene", scenesLoaded);
        EngineLoop.Run(1f);
        Assert.Equal("GameScene", scenesLoaded.Last());

        // Quit on a freshly built start scene returns to the launcher's Menu.
        BuildStart().quit.onClick.Invoke();
        EngineLoop.Step();
        Assert.Equal("Menu", scenesLoaded.Last());
    }

    [Fact]
    public void N2_CursorFollowsGyroAndClicksWithSOrTheBow()
    {
        // The bow is paired in the launcher's Menu before StartScene is loaded, so the cursor
        // scene starts with the bow already connected.
        MenuOnLoad();
        SceneManager.LoadScene("Menu");
        EngineLoop.Step();
        ConnectBow();
        SceneManager.LoadScene("StartScene");
        EngineLoop.Step();
        var s = BuildStart();
        EngineLoop.Step();
        // 陀螺仪向右转: 每帧 12 像素, 20 帧到设置按钮
        Input.gyro.rotationRate = new Vector3(0, -1, 0);
        // 20 frames at 12 px move the cursor 240 px right. Setting's anchored x is 240, so
        // reaching x 1200 means the cursor started at 960, the canvas centre.
        EngineLoop.Run(0.4f);
        Input.gyro.rotationRate = Vector3.zero;
        EngineLoop.Step();
        Assert.Equal(1200f, s.cursor.transform.position.x, 1);
        Assert.Same(s.setting, s.cursor.M_currentButton);

        // S pressed for one frame and released for the next clicks the button under the cursor.
        Input.SetKey(KeyCode.S, true);
        EngineLoop.Step();
        Input.SetKey(KeyCode.S, false);
        EngineLoop.Step();
        Assert.True(s.menu.m_settingPanel.activeSelf);

        Input.gyro.rotationRate = new Vector3(0, 1, 0);
        // 0.8 s at the opposite rate is 40 frames × 12 px = 480 px left, from 1200 to 720, which
        // is Back at anchored x -240.
        EngineLoop.Run(0.8f);
        Input.gyro.rotationRate = Vector3.zero;
        EngineLoop.Step();
        Assert.Same(s.back, s.cursor.M_currentButton);
        // The bow's press and release click in the same way as S.
        BluetoothLEHardwareInterface.Bow.Press();
        EngineLoop.Step();
        BluetoothLEHardwareInterface.Bow.Release();
        EngineLoop.Step();
        Assert.True(s.menu.m_startPanel.activeSelf);
        Assert.False(s.menu.m_settingPanel.activeSelf);
    }

    [Fact]
    public void ATouchOnAWorldSpaceCanvasPointsAtTheButtonUnderIt()
    {
        var s = BuildStart();
        // A world-space canvas 10 m in front of the camera at 1/100 scale, so the buttons appear
        // on screen and can be hit by a screen point.
        var cam = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.GetComponent<Camera>();
        s.cursor.m_canvas.renderMode = RenderMode.WorldSpace;
        s.cursor.m_canvas.transform.position = new Vector3(0, 0, 10);
        s.cursor.m_canvas.transform.localScale = Vector3.one * 0.01f;
        s.cursor.m_camera = cam;
        s.cursor.m_enableGyro = false;
        s.cursor.m_enableTouch = true;
        EngineLoop.Step();

        // The mouse is put on Setting's screen point; the Vector2 cast drops the depth. Holding
        // button 0 for one frame moves the cursor there, and S then clicks.
        Input.mousePosition = (Vector2)cam.WorldToScreenPoint(s.setting.transform.position);
        Input.SetMouseButton(0, true);
        EngineLoop.Step();
        Input.SetMouseButton(0, false);
        Input.SetKey(KeyCode.S, true);
        EngineLoop.Step();
        Input.SetKey(KeyCode.S, false);
        EngineLoop.Step();
        Assert.True(s.menu.m_settingPanel.activeSelf);
    }

    class Round { public GameSceneProcessManager game; public PlayManager play; public NoviceGuideProcess guide; public GameUiUpdate ui; public CreateProps props; public Camera cam; public CursorController cursor; public BowIK bow; public Button again; }

    /// <summary>The round's scene: camera rig with the gyro, terrain, the guide's wood on the left with two throw points
    /// in front of it, the prop and arrow prefabs, the bow with its hand point, the HUD, guide and game-over panels.</summary>
    static Round BuildRound(int gameTime, int hitTime)
    {
        // The prefab root and the round root are both built inactive; only the round root is
        // activated at the end, so the prop and arrow templates never run.
        var r = new Round();
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        var root = new GameObject("GameScene");
        root.SetActive(false);
        var effect = new GameObject("Effect", typeof(AudioSource));
        effect.transform.SetParent(prefabs.transform);

        var rig = new GameObject("CameraRig");
        rig.transform.SetParent(root.transform);
        var camGo = new GameObject("Main Camera", typeof(Camera), typeof(GyroscopeCtrl), typeof(Ixtanex_Twist)) { tag = "MainCamera" };
        camGo.transform.SetParent(rig.transform);
        r.cam = camGo.GetComponent<Camera>();
        // The terrain's top lies at y -5.5, below the throw points; a prop that comes down onto it
        // ends the streak in the last test.
        Solid("Terrain", "terrain", root.transform, new Vector3(0, -6, 0), new Vector3(100, 1, 100));
        // The board stands 20 m out along the diagonal (-1, 0, 1), 45 degrees left of forward,
        // which is where TurnLeft faces.
        var wood = Solid("Wood", "wood", root.transform, new Vector3(-20, 0, 20), new Vector3(6, 6, 1));
        // The throw points lie 7 m and 5 m along the same diagonal, 3 m below eye level and turned
        // -45 degrees in yaw, so props appear between the player and the board.
        var places = new[] { 7f, 5f }.Select(d =>
        {
            var p = new GameObject("Place").transform;
            p.SetParent(root.transform);
            p.position = new Vector3(-d, -3, d);
            p.rotation = Quaternion.Euler(0, -45, 0);
            return p;
        }).ToArray();

        var prop = new GameObject("Prop");
        prop.transform.SetParent(prefabs.transform);
        var body = Solid("Body", "props", prop.transform, Vector3.zero, new Vector3(2, 2, 2));
        body.AddComponent<Rigidbody>();
        body.AddComponent<AudioSource>();
        body.AddComponent<AudioSource>();
        var pc = body.AddComponent<PropsCharacter>();
        // The prop allows hitTime hits worth 10 experience each, and breaking it gives 100;
        // m_probability is the weight the rare-prop test sets to 0.
        pc.m_hitTime = hitTime; pc.m_hitExperience = 10; pc.m_breakExperience = 100; pc.m_probability = 100;
        body.AddComponent<PropsCollection>().m_smokeEffect = effect;
        body.AddComponent<PropsGravity>();
        var broken = Panel("Broken", prop.transform, false);
        broken.tag = "broken";
        broken.AddComponent<AudioSource>();
        for (int i = 0; i < 2; i++)
        {
            // The two pieces start 1 m apart at x -0.5 and 0.5; a break must push them more than
            // 1.5 m apart.
            var piece = new GameObject("Piece", typeof(MeshRenderer), typeof(Rigidbody)).transform;
            piece.SetParent(broken.transform);
            piece.localPosition = new Vector3(i - 0.5f, 0, 0);
        }
        var ghost = Panel("Ghost", prop.transform, false);
        for (int i = 0; i < 2; i++) new GameObject("Shadow").transform.SetParent(ghost.transform);

        var arrow = Solid("Arrow", "arrow", prefabs.transform, Vector3.zero, new Vector3(0.1f, 0.1f, 1f));
        arrow.layer = LayerMask.NameToLayer("arrow");
        // The arrow has no gravity and sits on the arrow layer, which InSights leaves out of its
        // ray.
        arrow.AddComponent<Rigidbody>().useGravity = false;
        arrow.AddComponent<AudioSource>();
        arrow.AddComponent<AudioSource>();
        Panel("Head", arrow.transform, false);
        var ac = arrow.AddComponent<ArrowCollide>();
        ac.m_woodEffect = effect; ac.m_propEffect = effect;

        var canvas = UI("Canvas", root.transform, typeof(RectTransform), typeof(Canvas), typeof(GraphicRaycaster)).GetComponent<Canvas>();
        var c = canvas.transform;
        var post = Panel("PostEffect", root.transform, false);
        var black = Anim("Black", c);
        var camMgr = root.AddComponent<CameraManager>();
        camMgr.m_mainCamera = r.cam; camMgr.m_shakeTarget = rig; camMgr.m_postEffect = post; camMgr.m_twistScript = camGo.GetComponent<Ixtanex_Twist>();

        var ui = r.ui = root.AddComponent<GameUiUpdate>();
        ui.m_numberSprites = ui.m_numberSprites1 = Enumerable.Range(0, 10).Select(i => Resources.Load<Sprite>("ND/n" + i)).ToArray();
        ui.m_timeImgaes = Images("Time", c, 3);
        ui.m_messageBG = Images("MessageBG", c, 1)[0];
        ui.m_message = Images("Message", ui.m_messageBG.transform, 1)[0];
        ui.readyimageE = Resources.Load<Sprite>("ND/readyE");
        ui.startimageE = Resources.Load<Sprite>("ND/startE");
        ui.m_comboImage = Panel("Combo", c, false);
        ui.m_comboImages = Images("ComboN", ui.m_comboImage.transform, 2);
        ui.m_comboNumberAnimator = Anim("ComboNumber", ui.m_comboImage.transform);
        ui.m_comboTimeImage = Images("ComboTime", c, 1)[0];
        ui.m_expImages = Images("Exp", c, 5);
        ui.m_expPlusImage = Panel("ExpPlus", c, false);
        ui.m_expPlusImages = Images("ExpPlusN", ui.m_expPlusImage.transform, 3);
        var over = Panel("GameOverPanel", c, false);
        ui.m_expImagesEnd = Images("ExpEnd", over.transform, 5);
        var labels = Images("Label", c, 6);
        ui.lianji = labels[0]; ui.xiulianjiehsu = labels[1]; ui.xiuliandian = labels[2]; ui.back = labels[3]; ui.quit = labels[4]; ui.again = labels[5];

        r.cursor = UI("Cursor", c, typeof(Image)).AddComponent<CursorController>();
        r.cursor.m_canvas = canvas;
        var props = r.props = new GameObject("CreateProps").AddComponent<CreateProps>();
        props.transform.SetParent(root.transform);
        props.m_props = new[] { prop };
        // The prop is registered under "ND/Prop" as well as being listed in m_props.
        Resources.Register("ND/Prop", prop);
        props.m_createPlace = places;

        var hand = new GameObject("HandPoint").transform;
        hand.SetParent(root.transform);
        var shootGo = new GameObject("shoot");
        shootGo.transform.SetParent(root.transform);
        var shoot = shootGo.AddComponent<NinjaDojo.ShootArrow>();
        shoot.m_asDrawBow = shootGo.AddComponent<AudioSource>();
        shoot.m_animator = Anim("Hand", root.transform);
        shoot.m_arrowPre = arrow; shoot.m_handPoint = hand; shoot.m_aimPoint = hand; shoot.m_postEffect = post;
        shoot.cameraManagerScript = camMgr; shoot.m_mainCamera = r.cam; shoot.m_cursorScript = r.cursor; shoot.m_player = shootGo;

        // 弓: 上下弓臂对称, 弦在弓后 0.3
        var bowGo = new GameObject("Bow");
        bowGo.transform.SetParent(root.transform);
        // The bow is at z 1 and part sets world positions, so the limbs at ±0.1 and ±1.1 in y
        // mirror each other across the nock at y 0.
        bowGo.transform.position = new Vector3(0, 0, 1);
        System.Func<string, float, float, GameObject> part = (name, y, z) =>
        {
            var g = new GameObject(name);
            g.transform.SetParent(bowGo.transform);
            g.transform.position = new Vector3(0, y, z);
            return g;
        };
        var bow = r.bow = bowGo.AddComponent<BowIK>();
        bow.m_bow = bowGo; bow.m_armUpBase = part("ArmUpBase", 0.1f, 1); bow.m_armDownBase = part("ArmDownBase", -0.1f, 1);
        bow.m_armUp = part("ArmUp", 1.1f, 1); bow.m_armDown = part("ArmDown", -1.1f, 1); bow.m_nock = part("Nock", 0, 0.7f);
        bow.m_handPoint = hand.gameObject; bow.m_shootArrow = shoot;

        var guide = r.guide = root.AddComponent<NoviceGuideProcess>();
        guide.m_guidePanel = Panel("GuidePanel", c, true);
        UI("Text", guide.m_guidePanel.transform, typeof(Text));
        guide.m_cursorController = r.cursor; guide.m_shootArrowScript = shoot; guide.m_createPropsScript = props;
        guide.m_animatorBlack = black; guide.m_animator = Anim("GuideAnim", c); guide.m_woodMeshRender = wood.GetComponent<MeshRenderer>();
        guide.m_countDown = Panel("CountDown", c, false);
        guide.m_asGuidePanel = Audio(root.transform);
        // This is set only after the guide exists, because the guide and ShootArrow reference each
        // other.
        shoot.m_guideProcess = guide;

        var play = r.play = root.AddComponent<PlayManager>();
        play.m_mainCamera = r.cam; play.m_createProps = props.transform; play.m_uiUpdateScript = ui; play.cameraManagerScript = camMgr;
        play.m_asCombo = Audio(root.transform); play.m_asComboStateBGM = Audio(root.transform); play.m_asComboStateEnter = Audio(root.transform);
        // gameTime is the round length in seconds that the clock shows: 10 reads "010".
        play.m_handAnimator = shoot.m_animator; play.m_gameTime = gameTime;

        var game = r.game = root.AddComponent<GameSceneProcessManager>();
        game.m_gameOverPanel = over; game.m_gamePausePanel = Panel("PausePanel", c, false); game.m_blackBG = Panel("BlackBG", c, false);
        game.m_mainCamera = r.cam; game.m_createPropsScript = props; game.m_cursorController = r.cursor; game.m_uiUpdateScript = ui;
        game.m_noviceGuideScript = guide; game.m_shootArrowScript = shoot;
        game.m_asGameBGM = Audio(root.transform); game.m_asBeginGame = Audio(root.transform); game.m_animatorBlack = black;
        r.again = Btn("Again", over.transform, 0, 0, game.PlayOrReplay);
        root.SetActive(true);
        return r;
    }

    /// <summary>A round past its guide, built and opened.</summary>
    static Round StartRound(int hitTime)
    {
        // 0 skips the novice guide, so the 30 s round goes straight to play.
        PlayerPrefs.SetInt("ND_isNeedGuide", 0);
        return Open(BuildRound(30, hitTime));
    }

    /// <summary>Opens a built round: the player turns to the board while the round opens.</summary>
    static Round Open(Round r)
    {
        // 1.5 s lets the round's opening begin; the player then turns to the board, and up to 200
        // frames are stepped until M_isPlaying.
        EngineLoop.Run(1.5f);
        TurnLeft();
        for (int i = 0; i < 200 && !r.game.M_isPlaying; i++) EngineLoop.Step();
        return r;
    }

    /// <summary>Turns the head 45 degrees to the left with the gyro.</summary>
    static void TurnLeft()
    {
        // π/4 rad/s for 1 s turns the view 45 degrees, onto the diagonal of the board and the
        // throw points.
        Input.gyro.rotationRate = new Vector3(0, Mathf.PI / 4, 0);
        EngineLoop.Run(1f);
        Input.gyro.rotationRate = Vector3.zero;
    }

    static void Click()
    {
        Input.SetMouseButton(0, true);
        EngineLoop.Step();
        Input.SetMouseButton(0, false);
        EngineLoop.Step();
    }

    static bool InSights(Camera cam)
    {
        RaycastHit hit;
        // The mask ~(1 << arrow layer) leaves arrows out, so the nocked arrow cannot block the
        // ray; only a collider tagged "props" counts as in sight.
        return Physics.Raycast(cam.transform.position, cam.transform.forward, out hit, 1000, ~(1 << LayerMask.NameToLayer("arrow"))) && hit.collider.tag == "props";
    }

    /// <summary>Draws the bow, releases once a prop is in the sights, and lets the arrow fly until it sticks.</summary>
    static void Shoot(Round r)
    {
        var bow = GameObject.Find("shoot");
        bow.SendMessage("PullDown");
        EngineLoop.Step();
        // Waits up to 200 frames for a thrown prop to cross the line of sight before releasing.
        for (int i = 0; i < 200 && !InSights(r.cam); i++) EngineLoop.Step();
        // The arrow is the Rigidbody under HandPoint. After PullUp the loop waits up to 25 frames
        // for it to be destroyed, relying on Unity's null check for destroyed objects.
        var arrow = GameObject.Find("HandPoint").GetComponentInChildren<Rigidbody>();
        bow.SendMessage("PullUp");
        for (int i = 0; i < 25 && arrow != null; i++) EngineLoop.Step();
    }

    [Fact]
    public void N3_RoundGuidesOnceCountsDownThrowsPropsScoresCombosAndBanksPoints()
    {
        PlayerPrefs.SetString("Archer_Language", "English");
        PlayerPrefs.SetInt("ND_exp", 500);
        // A ten-second round with five hits per prop; ND_isNeedGuide is not set to 0 here, and the
        // guide text appears.
        var r = BuildRound(10, 5);
        var text = r.guide.m_guidePanel.GetComponentInChildren<Text>();
        EngineLoop.Run(1.1f);
        Assert.Contains("familiar with the operation", text.text);
        // Each Click moves the guide on; after the turn to the board, the countdown throws one
        // prop for the guide's practice shot.
        Click();
        EngineLoop.Run(1.1f);
        Click();
        TurnLeft();
        EngineLoop.Run(1.1f);
        Assert.Contains("Keep your eye on the board", text.text);
        Click();
        Assert.True(r.guide.m_countDown.activeSelf);
        EngineLoop.Run(3.1f);
        Assert.Equal(1, r.props.transform.childCount);
        Shoot(r);
        Assert.Contains("Well done", text.text);
        Click();
        EngineLoop.Run(1.1f);
        // Finishing the guide saves ND_isNeedGuide as 0 and shows the ready message.
        Assert.Equal(0, PlayerPrefs.GetInt("ND_isNeedGuide"));
        Assert.False(r.guide.m_guidePanel.activeSelf);
        Assert.Equal("readyE", r.ui.m_message.sprite.name);

        for (int i = 0; i < 200 && !r.game.M_isPlaying; i++) EngineLoop.Step();
        // The clock shows "010" at the start and "009" a second later; the guide's hit left the
        // experience at 500.
        Assert.Equal("010", Shown(r.ui.m_timeImgaes));
        Assert.Equal("500", Shown(r.ui.m_expImages));
        EngineLoop.Run(1.05f);
        Assert.Equal("009", Shown(r.ui.m_timeImgaes));
        Assert.Equal(1, r.props.transform.childCount);

        Shoot(r);
        // Each hit adds m_hitExperience: 500 becomes 510, with "10" in the plus digits.
        Assert.Equal("510", Shown(r.ui.m_expImages));
        Assert.Equal("10", Shown(r.ui.m_expPlusImages));
        Shoot(r);
        Shoot(r);
        Assert.False(r.play.M_isComboState);
        // The fourth hit in a row, still below the five allowed, starts the combo: 540 experience,
        // time at half speed and the camera twist on.
        Shoot(r);
        Assert.Equal("540", Shown(r.ui.m_expImages));
        Assert.True(r.ui.m_comboImage.activeSelf);
        Assert.True(r.play.M_isComboState);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(r.cam.GetComponent<Ixtanex_Twist>().enabled);

        for (int i = 0; i < 1000 && !r.game.m_gameOverPanel.activeSelf; i++) EngineLoop.Step();
        // At game over the saved total is 540 and the end panel shows the 40 gained this round.
        Assert.Equal(540, PlayerPrefs.GetInt("ND_exp"));
        Assert.Equal("40", Shown(r.ui.m_expImagesEnd));

        // Again replays the round without the guide and shows the ready message again.
        r.again.onClick.Invoke();
        EngineLoop.Run(1.1f);
        Assert.False(r.guide.m_guidePanel.activeSelf);
        Assert.Equal("readyE", r.ui.m_message.sprite.name);
    }

    [Fact]
    public void DrawingTheBowBendsBothLimbsAlike()
    {
        var r = BuildRound(30, 5);
        EngineLoop.Run(1.1f);
        GameObject.Find("shoot").SendMessage("PullDown");
        EngineLoop.Step();
        // Each limb's rotation is turned by -90 degrees about x before z is read, so both are
        // compared in one frame. DeltaAngle handles wrap-around, so 359 and -1 count as equal.
        System.Func<GameObject, float> limb = b => (Quaternion.Euler(-90, 0, 0) * b.transform.localRotation).eulerAngles.z;
        Assert.Equal(0f, Mathf.DeltaAngle(limb(r.bow.m_armUpBase), -limb(r.bow.m_armDownBase)), 1);
    }

    [Fact]
    public void TheLastAllowedHitBreaksThePropIntoPieces()
    {
        // With one hit allowed the first hit breaks the prop: the plus shows 100, PropsCharacter
        // is gone and the pieces fly apart.
        var r = StartRound(1);
        var whole = r.props.transform.GetChild(0);
        var pieces = whole.Find("Broken").GetComponentsInChildren<Rigidbody>(true);
        Shoot(r);
        Assert.Equal("100", Shown(r.ui.m_expPlusImages));
        Assert.Null(whole.GetComponentInChildren<PropsCharacter>());
        Assert.True(pieces[0].gameObject.activeInHierarchy);
        Assert.True(Vector3.Distance(pieces[0].position, pieces[1].position) > 1.5f);
    }

    [Fact]
    public void PauseHandsTheGyroToTheCursorAndStopsTheClock()
    {
        var r = StartRound(5);
        var view = r.cam.transform.rotation;
        // Space toggles pause; it is held for one step here.
        Input.SetKey(KeyCode.Space, true);
        EngineLoop.Step();
        Input.SetKey(KeyCode.Space, false);
        Assert.True(r.game.m_gamePausePanel.activeSelf);
        var clock = Shown(r.ui.m_timeImgaes);
        float x = r.cursor.transform.position.x;
        // While paused, 0.5 s at rate 1 moves the cursor 25 frames × 12 px = 300 px left, and the
        // camera and the clock stay still.
        Input.gyro.rotationRate = new Vector3(0, 1, 0);
        EngineLoop.Run(0.5f);
        Assert.Equal(clock, Shown(r.ui.m_timeImgaes));
        Assert.True(Quaternion.Angle(view, r.cam.transform.rotation) < 0.01f);
        Assert.Equal(x - 300, r.cursor.transform.position.x, 1);

        // After resuming at the same rate, the camera turns instead, by about 29 degrees for 1
        // rad/s over 0.5 s. The cursor stays put and time runs at full speed.
        Input.SetKey(KeyCode.Space, true);
        EngineLoop.Step();
        Input.SetKey(KeyCode.Space, false);
        x = r.cursor.transform.position.x;
        EngineLoop.Run(0.5f);
        Assert.False(r.game.m_gamePausePanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Quaternion.Angle(view, r.cam.transform.rotation) > 20f);
        Assert.Equal(x, r.cursor.transform.position.x);
    }

    [Fact]
    public void PausingAsAPropIsDueHoldsTheNextThrowsUntilResumed()
    {
        var r = StartRound(5);
        // The next throw is expected 3 s after StartRound returns. The run stops 0.1 s short, so
        // the paused step lands exactly on that time.
        float due = Time.time + 3;
        EngineLoop.Run(2.9f);
        Input.SetKey(KeyCode.Space, true);
        EngineLoop.Step(due - Time.time);
        Input.SetKey(KeyCode.Space, false);
        Assert.True(r.game.m_gamePausePanel.activeSelf);
        int thrown = r.props.transform.childCount;
        // While paused, a full second passes with no new prop; after ContinueGame the held throw
        // arrives within 3.1 s.
        EngineLoop.Run(1f);
        Assert.Equal(thrown, r.props.transform.childCount);

        r.game.ContinueGame();
        EngineLoop.Run(3.1f);
        Assert.Equal(thrown + 1, r.props.transform.childCount);
    }

    [Fact]
    public void ARoundsPropTotalsComeFromItsRegisteredPropPrefabs()
    {
        // A fixed seed keeps the random prop pick repeatable.
        Random.InitState(1);
        PlayerPrefs.SetInt("ND_isNeedGuide", 0);
        var r = BuildRound(30, 5);
        var prop = r.props.m_props[0];
        var rare = Object.Instantiate(prop, prop.transform.parent);
        rare.name = "Rare";
        // Rare is listed first with weight 0, so a first throw named Prop(Clone) shows the pick
        // follows m_probability and not list order.
        rare.GetComponentInChildren<PropsCharacter>(true).m_probability = 0;
        Resources.Register("ND/Rare", rare);
        r.props.m_props = new[] { rare, prop };
        Open(r);
        EngineLoop.Run(0.1f);
        Assert.Equal("Prop(Clone)", r.props.transform.GetChild(0).name);
    }

    [Fact]
    public void QuittingAPausedRoundLeavesTimeRunningInTheLauncher()
    {
        var r = StartRound(5);
        Input.SetKey(KeyCode.Space, true);
        EngineLoop.Step();
        Input.SetKey(KeyCode.Space, false);
        // Pause sets the time scale to 0; QuitGame must load Menu and put the time scale back to
        // 1.
        Assert.Equal(0f, Time.timeScale);
        r.game.QuitGame();
        EngineLoop.Step();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void APropThatLandsEndsTheStreakAndIsCleared()
    {
        var r = StartRound(5);
        var whole = r.props.transform.GetChild(0).gameObject;
        Shoot(r);
        Shoot(r);
        Assert.True(r.ui.m_comboImage.activeSelf);
        // Steps until the prop, hit twice, falls to the terrain and is destroyed; that ends the
        // streak and hides the combo image.
        for (int i = 0; i < 1000 && whole != null; i++) EngineLoop.Step();
        Assert.True(whole == null);
        Assert.False(r.ui.m_comboImage.activeSelf);
    }
}
