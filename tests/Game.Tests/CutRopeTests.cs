/*
 * Tests the rope-cutting archery game. The level menu should tint unlocked buttons and load the
 * chosen level through the loading scene. In a round, a drawn and released bow fires at the rope's
 * "target", and the freed dog falls through the coin onto the ground or onto the trap. Each test
 * checks the victory or fail panel, coins, stars and the "CutRope" progress in PlayerPrefs.
 * BuildRound builds the scene into fields the tests read afterwards, and BowFromMenu must run
 * before it so the bow is linked from the Menu scene.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CutRopeTests : EngineTest
{
    static GameObject Obj(string name, Transform parent, Vector3 pos, params Type[] components)
    {
        var go = new GameObject(name, components);
        // Parenting uses worldPositionStays false, so pos is always local to the parent, or world
        // position when there is none.
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = pos;
        return go;
    }

    /// <summary>A level button of CutRope_MenuScene, grey until its script tints it.</summary>
    static Button MenuButton(string name)
    {
        // Buttons start grey so tests can tell which ones the level script tints white.
        var go = Obj(name, null, Vector3.zero, typeof(Image), typeof(Button));
        go.GetComponent<Image>().color = Color.gray;
        go.AddComponent<CutRope_Loadscene>();
        return go.GetComponent<Button>();
    }

    /// <summary>The loading scene, built whenever "MainLoadingScene" loads.</summary>
    void LoadingOnLoad()
    {
        // Whenever MainLoadingScene loads, a Loading object with MainLoading and a Text is
        // created. This lets C1's loading step carry on to CutRope_GameScene. The handler is
        // removed through disposeActions, so it does not outlive the test.
        Action<Scene, LoadSceneMode> build = (scene, mode) => { if (scene.name == "MainLoadingScene") new GameObject("Loading").AddComponent<MainLoading>().loading_text = new GameObject("Text").AddComponent<Text>(); };
        SceneManager.sceneLoaded += build;
        disposeActions.Add(() => SceneManager.sceneLoaded -= build);
    }

    [Fact]
    public void C1_LevelMenuUnlocksSavedLevelsAndStartsOne()
    {
        LoadingOnLoad();
        // Progress 2 should leave level1 and level2 white and level3 grey. Clicking level3 loads
        // nothing. Clicking level2 sets level 2 and, within 3 s, loads the loading scene and then
        // the game scene.
        PlayerPrefs.SetInt("CutRope", 2);
        new GameObject("ButtonBGM", typeof(AudioSource));
        var buttons = new[] { "level1", "level2", "level3" }.Select(MenuButton).ToArray();
        EngineLoop.Step();
        Assert.Equal(new[] { Color.white, Color.white, Color.gray }, buttons.Select(b => b.GetComponent<Image>().color));
        buttons[2].onClick.Invoke();
        EngineLoop.Step();
        Assert.Empty(scenesLoaded);
        buttons[1].onClick.Invoke();
        EngineLoop.Run(3f);
        Assert.Equal(2, CutRope_Loadscene.level);
        Assert.Equal(new[] { "MainLoadingScene", "CutRope_GameScene" }, scenesLoaded);
    }

    [Fact]
    public void C1_FirstRunUnlocksLevelOne_BackMenuGoesHome()
    {
        // On a first run with no saved progress, the menu writes CutRope 1; BackMenu sends the
        // loading scene toward "Menu".
        new GameObject("ButtonBGM", typeof(AudioSource));
        var back = MenuButton("BackMenu");
        MenuButton("level1");
        EngineLoop.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("CutRope"));
        back.onClick.Invoke();
        EngineLoop.Step();
        Assert.Equal("Menu", MainLoadingScene.LoadName);
    }

    /// <summary>
    /// Set by BuildRound and read by the C2 tests.
    /// </summary>
    Transform arrowPos;
    CutRope_ShootArrow bow;
    GameObject dog, victory, fail;
    Text gold;

    /// <summary>CutRope_GameScene at the given level: the bow, "shoot", the aim, the canvas, and the level's rope
    /// holding the dog over a coin and the ground, with the trap beside it or under it.</summary>
    void BuildRound(int level, bool trapUnderDog = false)
    {
        // Both values are static, so each round resets them before the scene's scripts start.
        CutRope_Loadscene.level = level;
        CutRope_CameriaTrack.ismove = 0;
        var prefabs = new GameObject("prefabs");
        prefabs.SetActive(false);
        // The arrow template has gravity off, a capsule along z (direction 2) 1 long with radius
        // 0.05, and a disabled CutRope_ArrowMove. It lies under the inactive prefabs object.
        var arrow = Obj("arrow", prefabs.transform, Vector3.zero, typeof(Rigidbody), typeof(CapsuleCollider), typeof(AudioSource), typeof(CutRope_ArrowMove));
        arrow.GetComponent<Rigidbody>().useGravity = false;
        var shaft = arrow.GetComponent<CapsuleCollider>();
        shaft.direction = 2; shaft.radius = 0.05f; shaft.height = 1;
        arrow.GetComponent<CutRope_ArrowMove>().enabled = false;
        var goodDog = Obj("goodDog", prefabs.transform, Vector3.zero, typeof(Animator));

        var gyro = Obj("Gyro", null, Vector3.zero, typeof(CardboardHead));
        Obj("Main Camera", gyro.transform, Vector3.up, typeof(Camera)).tag = "MainCamera";
        // arrowPos holds the nocked arrow as a child; C2 counts its children to see whether an
        // arrow waits there or has flown.
        arrowPos = Obj("arrowPos", null, new Vector3(0.3f, 0.7f, 0.5f)).transform;
        var archer = Obj("Archer", null, Vector3.zero, typeof(AudioSource));
        bow = Obj("Longbow", archer.transform, Vector3.zero, typeof(Animator), typeof(AudioSource)).AddComponent<CutRope_ShootArrow>();
        bow.arrowprefab = arrow;
        Obj("shoot", null, Vector3.zero, typeof(CutRope_BLECtrl));
        // A 32x32 sight texture; C2 expects it drawn centred, at Screen.width / 2 - 16 and
        // Screen.height / 2 - 16.
        Obj("Aim", null, Vector3.zero, typeof(CutRope_aim)).GetComponent<CutRope_aim>().sightTexture = new Texture2D(32, 32);
        Obj("EndCamera", null, Vector3.zero, typeof(Camera));
        var canvas = Obj("Canvas", null, Vector3.zero);
        gold = Obj("GoldText", canvas.transform, Vector3.zero, typeof(Text)).GetComponent<Text>();
        victory = Obj("Victory", canvas.transform, Vector3.zero);
        victory.SetActive(false);
        victory.AddComponent<CutRope_VictoryPanel>().stars_obj = new[] { 0, 1, 2 }.Select(i => Obj("star" + i, victory.transform, Vector3.zero)).ToArray();
        // NextLevel sends beginnextLevel to the Archer object.
        Obj("NextLevel", victory.transform, Vector3.zero, typeof(Button)).GetComponent<Button>().onClick.AddListener(() => archer.SendMessage("beginnextLevel"));
        Obj("backmenu", victory.transform, Vector3.zero);
        fail = Obj("Fail", canvas.transform, Vector3.zero);
        fail.SetActive(false);

        var lv = new GameObject("level" + level);
        lv.SetActive(false);
        // Ten level slots, of which only slot level-1 is filled; the level object starts inactive.
        var levels = new GameObject[10];
        levels[level - 1] = lv;
        archer.AddComponent<CutRope_Selectscene>().levels = levels;
        // The rope hangs at (0,2,10), and its link one unit lower is joined to the dog. The
        // "target" trigger on the link is what the arrow must hit to cut the rope.
        var link = Obj("link", Obj("Rope", lv.transform, new Vector3(0, 2, 10)).transform, Vector3.down, typeof(ConfigurableJoint));
        var target = Obj("target", link.transform, Vector3.zero, typeof(BoxCollider), typeof(Rigidbody));
        target.tag = "target";
        target.GetComponent<BoxCollider>().isTrigger = true;
        target.GetComponent<Rigidbody>().useGravity = false;
        // The dog hangs at y -0.5 above the coin at -3 and the 20x1x20 ground at -6. The trap sits
        // beside them at x 8, or at y -2 between dog and coin, so a falling dog lands on it first.
        dog = Obj("dog", lv.transform, new Vector3(0, -0.5f, 10), typeof(BoxCollider), typeof(Rigidbody), typeof(AudioSource));
        dog.tag = "Dog";
        Obj("model", dog.transform, Vector3.zero, typeof(Animator));
        var rules = dog.AddComponent<CutRope_dogCollider>();
        rules.fail = fail; rules.victory = victory; rules.goodDog = goodDog;
        link.GetComponent<ConfigurableJoint>().connectedBody = dog.GetComponent<Rigidbody>();
        var coin = Obj("coin", lv.transform, new Vector3(0, -3, 10), typeof(BoxCollider), typeof(MeshRenderer), typeof(AudioSource), typeof(CutRope_GoldIncrease));
        coin.GetComponent<BoxCollider>().isTrigger = true;
        var ground = Obj("ground", lv.transform, new Vector3(0, -6, 10), typeof(BoxCollider));
        ground.tag = "ground";
        ground.GetComponent<BoxCollider>().size = new Vector3(20, 1, 20);
        var trap = Obj("xianjing", lv.transform, trapUnderDog ? new Vector3(0, -2, 10) : new Vector3(8, -5, 10), typeof(BoxCollider));
        trap.tag = "trap";
        trap.GetComponent<BoxCollider>().size = new Vector3(4, 1, 4);
        var move = trap.AddComponent<CutRope_TrapMove>();
        move.ori = trap.transform;
        // The trap's destination is one unit to the right of where it starts.
        move.des = Obj("des", lv.transform, trap.transform.localPosition + Vector3.right).transform;
        EngineLoop.Step();
    }

    /// <summary>Links the bow in the main menu, then goes to the game scene.</summary>
    void BowFromMenu()
    {
        // The bow is linked in the Menu scene, and after one second the game scene is loaded, so
        // the link is already made when the round starts.
        MenuOnLoad();
        SceneManager.LoadScene("Menu");
        EngineLoop.Step();
        ConnectBow();
        EngineLoop.Run(1f);
        SceneManager.LoadScene("CutRope_GameScene");
        EngineLoop.Step();
    }

    /// <summary>Draws the bow for the given seconds and lets go.</summary>
    static void Draw(float seconds)
    {
        // No step follows Release; callers run the loop to let the shot happen.
        BluetoothLEHardwareInterface.Bow.Press();
        EngineLoop.Run(seconds);
        BluetoothLEHardwareInterface.Bow.Release();
    }

    [Fact]
    public void C2_HeldDrawCutsTheRope_DogThroughCoinOntoGroundWins()
    {
        // A 1 s draw cuts the rope. The dog passes the coin, which takes 40 coins to 50 on screen
        // and in PlayerPrefs, and lands on the ground to win. The round earns one star, progress 1
        // becomes 2, and a goodDog clone appears. NextLevel then sets level 2 and loads the game
        // scene again.
        BowFromMenu();
        PlayerPrefs.SetInt("Coin", 40);
        PlayerPrefs.SetInt("CutRope", 1);
        BuildRound(1);
        Assert.Equal("40", gold.text);
        Assert.Equal(new Rect(Screen.width / 2 - 16, Screen.height / 2 - 16, 32, 32), GUI.lastDrawnRect);
        Draw(1f);
        EngineLoop.Run(5f);
        Assert.Null(GameObject.Find("Rope"));
        Assert.Equal("50", gold.text);
        Assert.Equal(50, PlayerPrefs.GetInt("Coin"));
        Assert.True(victory.activeSelf);
        Assert.False(fail.activeSelf);
        Assert.Equal(new[] { true, false, false }, victory.GetComponent<CutRope_VictoryPanel>().stars_obj.Select(s => s.activeSelf));
        Assert.Equal(2, PlayerPrefs.GetInt("CutRope"));
        Assert.NotNull(GameObject.Find("goodDog(Clone)"));
        victory.transform.Find("NextLevel").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Step();
        Assert.Equal(2, CutRope_Loadscene.level);
        Assert.Equal("CutRope_GameScene", MainLoadingScene.LoadName);
    }

    [Fact]
    public void C2_DrawOverUiOrShortDrawFiresNothing_NockedArrowIsReused()
    {
        BowFromMenu();
        BuildRound(1);
        // While a touch is over the UI, a full draw fires nothing, and a 0.3 s draw is too short
        // to fire. The arrow stays nocked, so childCount stays 1 and the dog stays at y -0.5. The
        // next Press reuses that same arrow rather than nocking another.
        bow.entertouchui();
        Draw(1f);
        Assert.Equal(0, arrowPos.childCount);
        bow.exittouchui();
        Draw(0.3f);
        EngineLoop.Run(2f);
        Assert.Equal(1, arrowPos.childCount);
        Assert.Equal(-0.5f, dog.transform.position.y, 2);
        BluetoothLEHardwareInterface.Bow.Press();
        Assert.Equal(1, arrowPos.childCount);
        EngineLoop.Run(1f);
        BluetoothLEHardwareInterface.Bow.Release();
        EngineLoop.Run(5f);
        Assert.Equal(0, arrowPos.childCount);
        Assert.True(victory.activeSelf);
    }

    [Fact]
    public void C2_DogOnTheTrapLoses()
    {
        BowFromMenu();
        PlayerPrefs.SetInt("CutRope", 1);
        // The dog lands on the trap: the fail panel shows, the Longbow and Aim are removed,
        // progress stays 1, and the dog's model plays "defeat".
        BuildRound(1, trapUnderDog: true);
        Draw(1f);
        EngineLoop.Run(5f);
        Assert.True(fail.activeSelf);
        Assert.False(victory.activeSelf);
        Assert.Null(GameObject.Find("Archer/Longbow"));
        Assert.Null(GameObject.Find("Aim"));
        Assert.Equal(1, PlayerPrefs.GetInt("CutRope"));
        Assert.Equal("defeat", dog.transform.GetChild(0).GetComponent<Animator>().currentStateName);
    }

    [Fact]
    public void C2_LastLevelWinKeepsProgress_HidesNextLevel()
    {
        BowFromMenu();
        // Winning level 10 keeps progress at 10, removes NextLevel, and moves backmenu to
        // (-8,-121,0).
        PlayerPrefs.SetInt("CutRope", 10);
        BuildRound(10);
        Draw(1f);
        EngineLoop.Run(5f);
        Assert.True(victory.activeSelf);
        Assert.Equal(10, PlayerPrefs.GetInt("CutRope"));
        Assert.Null(GameObject.Find("Canvas/Victory/NextLevel"));
        Assert.Equal(new Vector3(-8, -121, 0), victory.transform.Find("backmenu").localPosition);
    }
}
