// Fishing Party: the UIManager canvas (login, lobby, match panels), the fish pond and nets, a second player through the GameSparks stand-in.
using System.Linq;
using System.Reflection;
using FishingParty;
using GameSparks.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test gets a new instance, so the constructor rebuilds the whole scene before every test;
/// the fields keep handles to the pieces the tests read back or press.
/// </summary>
public class FishingPartyTests : EngineTest
{
    GameObject prefabs, canvas, gameObj, cam, crown, scoreWin;
    Text joinText, coinText, rankText, playerText;
    Transform playerRoot, scoreRoot;
    Button startBtn;
    /// <summary>
    /// Id returned by GSStandIn.RegisterPlayer for the second player; it stays null until ToMatch
    /// or a test registers that player.
    /// </summary>
    string p2;

    public FishingPartyTests()
    {
        GSStandIn.Reset();
        // The base constructor has already run PlayerPrefs.DeleteAll, so the language has to be
        // set again here, before Build creates the UI.
        PlayerPrefs.SetString("Archer_Language", "English");
        // Sets the private static field named instance to null through reflection, which drops any
        // model left over from an earlier test.
        typeof(FishingPartyGameModel).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        ChallengeManager.currentChallengeId = "";
        // Every template is parented under this inactive holder. Being inactive in the hierarchy,
        // the templates run none of their Awake or Update code and are skipped by
        // FindObjectsOfType, so Fish() counts only spawned copies.
        prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        Build();
    }

    /// <summary>
    /// Walks up the base-type chain because GetField with BindingFlags.Instance does not return
    /// private fields that a base class declares. An unknown name throws MissingFieldException, so
    /// a renamed field fails loudly. It also fills plain objects such as ChallengePanel.
    /// </summary>
    static void Set(object o, string field, object v)
    {
        for (var t = o.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (f != null) { f.SetValue(o, v); return; }
        }
        throw new System.MissingFieldException(field);
    }
    /// <summary>
    /// SetParent with worldPositionStays false keeps the new object's local transform at its
    /// defaults under the parent.
    /// </summary>
    static GameObject Obj(string name, Transform parent, params System.Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (var c in components) go.AddComponent(c);
        return go;
    }
    static T Add<T>(string name, Transform parent) where T : Component { return Obj(name, parent, typeof(T)).GetComponent<T>(); }
    /// <summary>
    /// The Image is added before the Button and then set as its target graphic.
    /// </summary>
    static Button Btn(string name, Transform parent)
    {
        var b = Obj(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        b.targetGraphic = b.GetComponent<Image>();
        return b;
    }

    /// <summary>The scene: camera, sounds, pond (fish on one path), nets, the canvas with its panels and "shoot".</summary>
    void Build()
    {
        cam = Obj("Camera", null, typeof(Camera));
        // The tag lets Camera.main find this camera. F2 later turns it around so that the shots
        // miss.
        cam.tag = "MainCamera";
        var audio = Obj("Audio", null);
        // The object is inactive while the components are added, so AudioManager's start-up code
        // runs only after all six sound fields hold AudioSources.
        audio.SetActive(false);
        var am = audio.AddComponent<AudioManager>();
        foreach (var f in new[] { "loginPanelSound", "gamePanelSound", "loadingPanelSound", "uiBtnSound", "drawSound", "shootSound" }) Set(am, f, audio.AddComponent<AudioSource>());
        audio.SetActive(true);

        var fish = Obj("Fish", prefabs.transform, typeof(Animator), typeof(FishAction), typeof(FishObject));
        var leaf = Add<LeafCollider>("Leaf", fish.transform);
        leaf.gameObject.AddComponent<BoxCollider>();
        // Uses the layer "MinMap" by name as the game's leaf collider expects.
        leaf.gameObject.layer = LayerMask.NameToLayer("MinMap");
        leaf.parent = fish;
        var path = Obj("Path", null);
        // The two path points are 0.6 apart and lie 10 units in front of the camera, so every fish
        // swims inside the area a net reaches.
        Obj("P0", path.transform).transform.position = new Vector3(-0.3f, 0, 10);
        Obj("P1", path.transform).transform.position = new Vector3(0.3f, 0, 10);
        var pond = Obj("Pond", null);
        // Kept inactive until all the prefab and path lists are filled, for the same reason as the
        // audio object.
        pond.SetActive(false);
        var fm = pond.AddComponent<FishManager>();
        for (int i = 0; i < 5; i++) fm.fishPrefabList.Add(fish);
        for (int i = 0; i < 4; i++) fm.curvyList.Add(path.transform);
        var nm = pond.AddComponent<FishingNetManager>();
        // Builds two net/projectile pairs, one for each of the two shoot-button sprites.
        for (int i = 0; i < 2; i++)
        {
            var net = Obj("Net", prefabs.transform, typeof(ParticleSystem), typeof(BoxCollider), typeof(Rigidbody), typeof(FishingNetObject));
            // A 3-unit box covers the whole 0.6-wide path, so a net that lands on it reaches every
            // fish.
            net.GetComponent<BoxCollider>().size = Vector3.one * 3;
            // Kinematic bodies keep physics from moving the nets; only their own code moves them.
            net.GetComponent<Rigidbody>().isKinematic = true;
            var ps = net.GetComponent<ParticleSystem>().main;
            // A short, non-looping burst lets a net's particle system finish quickly.
            ps.loop = false; ps.duration = 0.5f; ps.startLifetime = 0.1f;
            nm.netPrefabList.Add(net);
            var proj = Obj("Projectile", prefabs.transform, typeof(BoxCollider), typeof(Rigidbody), typeof(FishingProjectileObject));
            proj.GetComponent<BoxCollider>().isTrigger = true;
            proj.GetComponent<Rigidbody>().isKinematic = true;
            proj.GetComponent<FishingProjectileObject>().speed = 10;
            nm.pPrefabList.Add(proj);
        }
        pond.SetActive(true);

        // The canvas stays inactive until every panel field is wired, so UIManager starts with a
        // complete UI.
        canvas = Obj("Canvas", null);
        canvas.SetActive(false);
        var ui = canvas.AddComponent<UIManager>();
        var login = Add<LoginPanel>("LoginPanel", canvas.transform);
        startBtn = Btn("Start", login.transform);
        Set(login, "startBtn", startBtn);
        Set(login, "exitBtn", Btn("Exit", login.transform));
        ui.loginPanel = login;

        var lobby = Add<ChallengePanelLogic>("ChallengePanel", canvas.transform);
        // ChallengePanel is a plain object, not a component. It is built with new and then stored
        // in the lobby's "panel" field.
        var cp = new ChallengePanel();
        Set(cp, "exitBtn", Btn("Exit", lobby.transform));
        Set(cp, "joinText", joinText = Add<Text>("Join", lobby.transform));
        Set(cp, "playerText", Add<Text>("Players", lobby.transform));
        Set(cp, "playerListRoot", playerRoot = Obj("List", lobby.transform).transform);
        Set(cp, "loadingObj", Obj("Loading", lobby.transform));
        var info = Add<PlayerInfoObject>("PlayerInfo", prefabs.transform);
        Set(info, "colorImage", Add<Image>("Color", info.transform));
        Set(info, "text", Add<Text>("Text", info.transform));
        // The buttons are named after their fields, so the tests can reach them with
        // Find("readyBtn") and Find("cancelReadyBtn").
        foreach (var b in new[] { "bgReadyBtn", "readyBtn", "cancelReadyBtn" }) Set(info, b, Btn(b, info.transform));
        Set(cp, "playerPrefab", info);
        Set(lobby, "panel", cp);
        ui.challengePanel = lobby;

        var game = Add<GamePanelLogic>("GamePanel", canvas.transform);
        gameObj = game.gameObject;
        var gp = new GamePanel();
        Set(gp, "shoot", Btn("Shoot", game.transform));
        Set(gp, "shootAnim", Add<Animator>("Bow", game.transform));
        Set(gp, "exitBtn", Btn("Exit", game.transform));
        // The Net test checks that the shoot button's sprite name becomes "net2" once the level
        // rises.
        Set(gp, "shootBtnSprites", new[] { Resources.Load<Sprite>("net1"), Resources.Load<Sprite>("net2") });
        Set(gp, "playerText", playerText = Add<Text>("Player", game.transform));
        Set(gp, "coinText", coinText = Add<Text>("Coin", game.transform));
        // The coin text has an Animator, as the game panel animates it.
        coinText.gameObject.AddComponent<Animator>();
        Set(gp, "waterImage", Add<Image>("Water", game.transform));
        Set(gp, "levelText", Add<Text>("Level", game.transform));
        var score = Add<PlayerScoreObject>("Score", prefabs.transform);
        Set(score, "colorImage", Add<Image>("Color", score.transform));
        Set(score, "scoreText", Add<Text>("Score", score.transform));
        Set(score, "rankText", Add<Text>("Rank", score.transform));
        Set(score, "mineObj", Obj("Mine", score.transform));
        Set(score, "anim", score.gameObject.AddComponent<Animator>());
        Set(gp, "scorePrefab", score);
        Set(gp, "scoreRoot", scoreRoot = Obj("Scores", game.transform).transform);
        Set(gp, "scoreCrown", crown = Obj("Crown", game.transform));
        var win = Add<ScoreWindow>("ScoreWindow", game.transform);
        scoreWin = win.gameObject;
        Set(win, "rankText", rankText = Add<Text>("Rank", win.transform));
        Set(win, "backBtn", Btn("Back", win.transform));
        Set(gp, "scoreWindow", win);
        var reward = Add<RewardObject>("Reward", prefabs.transform);
        Set(reward, "scoreText", Add<Text>("Score", reward.transform));
        Set(reward, "coinText", Add<Text>("Coin", reward.transform));
        Set(gp, "rewardPrefab", reward);
        Set(gp, "rewardRoot", Obj("Rewards", game.transform).transform);
        Set(game, "panel", gp);
        ui.gamePanel = game;

        var window = Add<DefaultWindow>("DefaultWindow", prefabs.transform);
        window.infoText = Add<Text>("Info", window.transform);
        window.btnText = Add<Text>("BtnText", window.transform);
        window.timeText = Add<Text>("Time", window.transform);
        window.btn = Btn("Btn", window.transform);
        window.OKImage = Add<Image>("OK", window.transform);
        window.connectImage = Add<Image>("Connect", window.transform);
        ui.defaultWindowObj = window.gameObject;
        // The mask plays the animation path "show" during panel transitions.
        var mask = Obj("Mask", canvas.transform, typeof(Animator)).AddComponent<TransitionMask>();
        mask.animatorPath = "show";
        ui.transitionMask = mask;
        var loading = Add<LoadingPanel>("Loading", canvas.transform);
        Set(loading, "slider", Add<Slider>("Bar", loading.transform));
        loading.speed = 2;
        ui.loadingPanel = loading;
        // The object is named "shoot" so the tests can find it with GameObject.Find and drive the
        // bow with PullDown/PullUp messages.
        Obj("shoot", null, typeof(FishingPartyShootCtrl)).GetComponent<FishingPartyShootCtrl>().panel = game;
        canvas.SetActive(true);
    }

    /// <summary>Login, start, a challenge made; the second player joins; both get ready and the match comes up.</summary>
    void ToMatch()
    {
        // The timings follow F1: 0.5 s for the notice, 2.5 s for login and creating the challenge,
        // 0.2 s for the join to show, and 3 s for the match panel to come up.
        EngineLoop.Run(0.5f);
        startBtn.onClick.Invoke();
        EngineLoop.Run(2.5f);
        p2 = GSStandIn.RegisterPlayer("P2");
        GSStandIn.JoinAs(p2, ChallengeManager.currentChallengeId);
        EngineLoop.Run(0.2f);
        // Row 0 of the player list is this client's own player.
        playerRoot.GetChild(0).Find("readyBtn").GetComponent<Button>().onClick.Invoke();
        GSStandIn.LogEventAs(p2, "ReadyChallenge", "isReady", 1, "currentChallengeId", ChallengeManager.currentChallengeId);
        EngineLoop.Run(3f);
    }

    /// <summary>
    /// Only fish that are still alive count. A fish whose life reaches 0 drops out even if its
    /// object still exists.
    /// </summary>
    static FishObject[] Fish() { return Object.FindObjectsOfType<FishObject>().Where(f => f.life > 0).ToArray(); }

    [Fact]
    public void F1_Lobby_NoticeLoginChallengeSecondPlayerReadyAndStart()
    {
        EngineLoop.Run(0.5f);
        // The first thing shown is a notice window about the multi-player game.
        Assert.Contains("multi-player game", Object.FindObjectOfType<DefaultWindow>().infoText.text);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, FishingPartyGameModel.Instance.myPlayer.displayName);
        startBtn.onClick.Invoke();
        EngineLoop.Run(2.5f);
        // The double space matches the lobby's own text.
        Assert.StartsWith("Create  challenge", joinText.text);
        p2 = GSStandIn.RegisterPlayer("P2");
        GSStandIn.JoinAs(p2, ChallengeManager.currentChallengeId);
        EngineLoop.Run(0.2f);
        Assert.Equal(2, playerRoot.childCount);
        Assert.Equal("2P", playerRoot.GetChild(1).Find("Text").GetComponent<Text>().text);
        playerRoot.GetChild(0).Find("readyBtn").GetComponent<Button>().onClick.Invoke();
        GSStandIn.LogEventAs(p2, "ReadyChallenge", "isReady", 1, "currentChallengeId", ChallengeManager.currentChallengeId);
        EngineLoop.Run(0.2f);
        // Once the second player's ready event arrives, its row shows the cancel-ready button.
        Assert.True(playerRoot.GetChild(1).Find("cancelReadyBtn").gameObject.activeSelf);
        // Eight fish are spawned while the game panel is still hidden. The panel appears only
        // after the 3 s transition, with 300 coins.
        Assert.Equal(8, Fish().Length);
        Assert.False(gameObj.activeSelf);
        EngineLoop.Run(3f);
        Assert.True(gameObj.activeSelf);
        Assert.Equal("300", coinText.text);
    }

    [Fact]
    public void JoinFailing_LobbySearchesAgain_WaitingPlayersEarlyReadyTaken()
    {
        string p1 = GSStandIn.RegisterPlayer("P1");
        // P1 creates a challenge before this client starts, so the lobby has something to find and
        // join.
        string id = GSStandIn.LogEventAs(p1, "CreateChallenge").GetGSData("scriptData").GetString("challengeId");
        EngineLoop.Run(0.5f);
        // Going offline during the start keeps this client from creating a challenge of its own.
        GSStandIn.online = false;
        startBtn.onClick.Invoke();
        EngineLoop.Run(2.5f);
        GSStandIn.online = true;
        EngineLoop.Step(); // the lobby looks for a challenge and finds P1's
        GSStandIn.online = false;
        EngineLoop.Step(); // the join fails
        GSStandIn.online = true;
        EngineLoop.Step(); // the lobby looks again
        EngineLoop.Step(); // and joins; P1's ready comes before the player list
        GSStandIn.LogEventAs(p1, "ReadyChallenge", "isReady", 1, "currentChallengeId", id);
        EngineLoop.Run(0.5f);
        // The lobby ends up joined to P1's challenge. Its list still has two rows even though P1's
        // ready arrived before the player list.
        Assert.Equal("join  " + id, joinText.text);
        Assert.Equal(2, playerRoot.childCount);
    }

    [Fact]
    public void CommaDecimalLocale_ANearbyPlayerFindsMyChallenge()
    {
        // Under de-DE, 50.5 would be written "50,5"; the match below shows that the coordinates
        // sent by this client were still read as the right numbers.
        CommaDecimals();
        Input.location.lastData = new LocationInfo { latitude = 50.5f, longitude = 8.5f };
        EngineLoop.Run(0.5f);
        startBtn.onClick.Invoke();
        EngineLoop.Run(2.5f);
        // A far challenge at (10, 10) must not be the one returned for the nearby query.
        GSStandIn.LogEventAs(GSStandIn.RegisterPlayer("Far"), "CreateChallenge", "latitude", 10, "longitude", 10);
        var found = GSStandIn.LogEventAs(GSStandIn.RegisterPlayer("Near"), "FindNearChallenge", "latitude", 50.5, "longitude", 8.5);
        Assert.Equal(ChallengeManager.currentChallengeId, found.GetGSData("scriptData").GetString("nearChallenge"));
    }

    [Fact]
    public void F2_Match_NetCatchesFishPaysScoresRanksAndEnds()
    {
        ToMatch();
        // Snapshots each live fish's life before the shot.
        var before = Fish().ToDictionary(f => f, f => f.life);
        var shoot = GameObject.Find("shoot");
        shoot.SendMessage("PullDown");
        shoot.SendMessage("PullUp");
        EngineLoop.Run(2f);
        // Fish that had 1 life are the caught ones. Every other fish must have lost exactly 1,
        // which is the level-1 damage.
        var caught = before.Keys.Where(f => before[f] == 1).ToArray();
        Assert.NotEmpty(caught);
        Assert.All(before.Keys.Except(caught), f => Assert.Equal(before[f] - 1, f.life));
        Assert.Equal(8 - caught.Length, Fish().Length);
        int score = caught.Sum(f => f.score);
        // The match starts with 300 coins and the shot costs 10, giving 290, plus the coins of the
        // caught fish. For example, two caught fish worth 5 each give "300".
        Assert.Equal((290 + caught.Sum(f => f.coin)).ToString(), coinText.text);
        var mine = scoreRoot.GetChild(0);
        Assert.Equal(score.ToString(), mine.Find("Score").GetComponent<Text>().text);
        Assert.Equal("1", mine.Find("Rank").GetComponent<Text>().text);

        // the other player scores more and catches the rest: ranks change, a new wave comes
        string id = ChallengeManager.currentChallengeId;
        // P2 scoring 100 more than this player pushes this player's rank from 1 to 2.
        GSStandIn.LogChallengeEventAs(p2, id, "FishingParty_Score", "score", score + 100);
        // An empty fish list from P2 means all fish are gone, so a new wave of 8 is spawned.
        GSStandIn.LogEventAs(p2, "FishingParty_UpdateFishes", "fishesList", "{\"Items\":[]}");
        EngineLoop.Run(0.2f);
        Assert.Equal("2", mine.Find("Rank").GetComponent<Text>().text);
        Assert.Equal(8, Fish().Length);

        // aiming away, the coins run out; both done: the score window shows the rank
        cam.transform.rotation = Quaternion.Euler(0, 180, 0);
        // With the camera turned away, every shot misses and only spends coins. The loop stops
        // when the crown appears, and at most 60 shots are fired.
        for (int i = 0; i < 60 && !crown.activeSelf; i++) { shoot.SendMessage("PullDown"); shoot.SendMessage("PullUp"); EngineLoop.Run(0.1f); }
        Assert.Equal("0", coinText.text);
        Assert.True(crown.activeSelf);
        // Once P2 also runs out of coins, both players are done, so the score window opens with
        // this player's rank.
        GSStandIn.LogChallengeEventAs(p2, id, "FishingParty_CoinUseUp");
        EngineLoop.Run(0.2f);
        Assert.True(scoreWin.activeSelf);
        Assert.Equal("2", rankText.text);
    }

    [Fact]
    public void Net_LevelRisesAfterEnoughFish_ItsDamageGrows()
    {
        ToMatch();
        var shoot = GameObject.Find("shoot");
        var level = gameObj.transform.Find("Level").GetComponent<Text>();
        // Fires one shot every 2 s, at most 10 times, until the level text leaves "1". The check
        // on totalFishNum shows that more than 3 catches were needed.
        for (int i = 0; i < 10 && level.text == "1"; i++) { shoot.SendMessage("PullDown"); shoot.SendMessage("PullUp"); EngineLoop.Run(2f); }
        Assert.Equal("2", level.text);
        Assert.True(FishingPartyGameModel.Instance.totalFishNum > 3);
        Assert.Equal("net2", gameObj.transform.Find("Shoot").GetComponent<Image>().sprite.name);
        var before = Fish().ToDictionary(f => f, f => f.life);
        shoot.SendMessage("PullDown"); shoot.SendMessage("PullUp");
        EngineLoop.Run(2f);
        // At level 2 the damage is 2. A fish with life 5 drops to 3, and any fish with 2 or less
        // drops to 0.
        Assert.All(before.Keys.Where(f => before[f] > 2), f => Assert.Equal(before[f] - 2, f.life));
        Assert.All(before.Keys.Where(f => before[f] <= 2), f => Assert.Equal(0, f.life));
    }

    [Fact]
    public void OtherPlayer_NetDoesNotHitMyFish_LeavingMakesMeWin()
    {
        ToMatch();
        var before = Fish().ToDictionary(f => f, f => f.life);
        // A chat message made of "7*" plus a JSON position stands for P2 shooting a net at (0, 0,
        // 10), right on the fish path.
        GSStandIn.ChatAs(p2, ChallengeManager.currentChallengeId, "7*" + JsonUtility.ToJson(new Vector3(0, 0, 10)));
        EngineLoop.Run(0.3f);
        Assert.NotNull(GameObject.Find("Net(Clone)"));
        EngineLoop.Run(1f);
        // P2's net is spawned on this client but changes no fish's life here.
        Assert.All(before.Keys, f => Assert.Equal(before[f], f.life));
        // With isInitiative set to 1, P2 leaves on purpose. The player text then shows "deleteP2",
        // and the score window ranks this player first.
        GSStandIn.LogEventAs(p2, "DisconnectChallenge", "isInitiative", 1);
        EngineLoop.Run(0.2f);
        Assert.Contains("deleteP2", playerText.text);
        Assert.True(scoreWin.activeSelf);
        Assert.Equal("1", rankText.text);
    }
}
