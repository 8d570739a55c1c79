/*
 * Drives the pet-care gameplay through the shared World base: playing, coins, park walking,
 * friends and tips, bed, bath tools, feeding, shops and the XP map. Each test builds its scene
 * objects with the base helpers and seeds the static GamePlay stats or PlayerPrefs it checks. It
 * then advances frames and time with Engine.Step and Engine.Run, or sends Unity messages directly.
 * Finally it asserts on stats, saved prefs and object state. Local static helpers assemble the
 * rigs that several tests repeat: hopping characters, bath tools, edible items and shop items.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using State = GameNavigationController.GameState;

public class PetTests : World
{
    /// <summary>
    /// Counts the Coinanim objects still alive, which is how the tests measure coins dropped.
    /// </summary>
    static int Coins() { return UnityEngine.Object.FindObjectsOfType<Coinanim>().Length; }

    /// <summary>
    /// Adds the Animator and CircleCollider2D that the park tests later read back, as the jump flag
    /// and the disabled collider, and returns the BooAnim added last.
    /// </summary>
    static BooAnim Hopper(GameObject go)
    {
        go.AddComponent<Animator>();
        go.AddComponent<CircleCollider2D>();
        return go.AddComponent<BooAnim>();
    }

    [Fact]
    public void PlayingWithBooRaisesHealthAndDropsACoinOncePerSecond()
    {
        Pet();
        Ball ball = Add<Ball>("Ball", "Untagged", null, b =>
        {
            b.rb = b.gameObject.AddComponent<Rigidbody>();
            b.defautBoo = Obj("boo");
            b.jumpingBoo = Obj("jumping", null, false);
            b.jumpingBoo.AddComponent<Animator>();
            b.healthParticle = Obj();
            b.energyParticleMinus = Obj();
            b.HungerParticleMinus = Obj();
        });
        // All three stats start at 50, so the expected 55, 49, 49 after two clicks means +5 health
        // and -1 energy and -1 hunger in total.
        GamePlay.booHealth = GamePlay.booEnergy = GamePlay.booHunger = 50;
        GamePlay.currentXp = 0;
        Engine.Step();
        // Both clicks land in the same frame, yet only one coin and one XP point are expected.
        ball.OnClickBall();
        ball.OnClickBall();
        Assert.Equal(new[] { 55f, 49, 49 }, new[] { GamePlay.booHealth, GamePlay.booEnergy, GamePlay.booHunger });
        Assert.Equal(1, GamePlay.currentXp);
        Assert.True(ball.jumpingBoo.activeSelf && !ball.defautBoo.activeSelf);
        Assert.Equal("JumpingAnimation", ball.jumpingBoo.GetComponent<Animator>().state);
        // The dropped coin exists only after the next Step, and the default boo is shown again one
        // second later.
        Engine.Step();
        Assert.Equal(1, Coins());
        Engine.Run(1);
        Assert.True(ball.defautBoo.activeSelf && !ball.jumpingBoo.activeSelf);
    }

    [Fact]
    public void ADroppedCoinSlidesDownAndPaysTenWhenTapped()
    {
        // Start at 20 coins, so tapping one coin worth 10 should leave 30.
        PlayerPrefs.SetInt("TotalCoins", 20);
        GamePlay game = Pet();
        Engine.Step();
        game.SpawnCoins();
        // At 0.75 s the coin is between y 1.45 and 1.55, and a second later it rests at exactly y
        // 1, so it slides down and stops.
        Engine.Run(0.75f);
        Coinanim coin = Found<Coinanim>();
        Assert.InRange(coin.transform.position.y, 1.45f, 1.55f);
        Engine.Run(1);
        Assert.Equal(1, coin.transform.position.y, 4);
        // OnMouseDown sets Coinanim.isdestroyed at once, but the object disappears and the flag
        // clears only after the following Step.
        coin.SendMessage("OnMouseDown");
        Assert.True(Coinanim.isdestroyed);
        Engine.Step();
        Assert.Equal(30, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("30", game.coinsText.text);
        Assert.False(coin);
        Assert.False(Coinanim.isdestroyed);

        // An EmptyCoin removes itself within one Step.
        EmptyCoin empty = Add<EmptyCoin>();
        Engine.Step();
        Assert.False(empty);
    }

    [Fact]
    public void ParkBooWearsItsOutfitWalksToTapsAndShakesTrees()
    {
        Pet();
        // The outfit prefs are set before the first Step, so start-up reads hair "15" and muffler
        // "33".
        PlayerPrefs.SetString("boohairsCaps", "15");
        PlayerPrefs.SetString("boohandsAndMufflers", "33");
        GameObject coin = Engine.Prefab("TreeCoin");
        coin.AddComponent<Coinanim>();
        TreeAnim trees = Add<TreeAnim>();
        trees.tree = Enumerable.Range(0, 6).Select(i => Obj("tree" + i)).ToArray();
        // Tree 3 is moved to x -3, so the coin expected at x -3.52 lands 0.52 to the left of that
        // tree.
        trees.tree[3].transform.position = new Vector3(-3, 1);
        trees.anim = trees.tree.Select(t => t.AddComponent<Animator>()).ToArray();
        trees.coinController = Add<CoinController>();
        // Nine references to the same prefab, so whichever coin index the trees pick spawns a
        // Coinanim.
        trees.coinController.coins = Enumerable.Repeat(coin, 9).ToArray();
        Boocontroller boo = Add<Boocontroller>("boo", "boo", null, b =>
        {
            b._jump = Hopper(b.gameObject);
            b.circleCollider = b.GetComponent<CircleCollider2D>();
            b.treeanim = trees;
            b.energypartical = Obj();
            b.boohairsandcap = Add<SpriteRenderer>();
            b.boobackhairsandcap = Add<SpriteRenderer>();
            b.booMufflers = Add<SpriteRenderer>();
            b.booMufflersback = Add<SpriteRenderer>();
            // Both position tables share one all-zero Vector2[34], whose 34 entries reach index 33
            // for muffler "33".
            b.hairspos = b.mufflersPos = new Vector2[34];
        });
        // Energy starts at 1 and is 0 after two taps, not negative.
        GamePlay.booEnergy = 1;
        Engine.Step();
        Assert.Equal("15", boo.boohairsandcap.sprite.name);
        Assert.True(boo.boobackhairsandcap.enabled);
        Assert.Equal("14-1", boo.boobackhairsandcap.sprite.name);
        Assert.Equal(1.458768f, boo.booMufflers.transform.localScale.x);

        Engine.Tap(new Vector2(1440, 540));
        Engine.Step();
        Engine.Tap(new Vector2(1440, 540));
        Engine.Step();
        Assert.Equal(0, GamePlay.booEnergy);
        // The expected target is 5 * 16 / 9 / 2 ≈ 4.444 on x.
        Assert.Equal(new Vector3(5 * 16 / 9f / 2, 0), boo.target);
        Assert.True(boo.GetComponent<Animator>().GetBool("jump"));
        Engine.Run(1);
        // After 1 s boo is near x 1, about one unit per second. Four more seconds cover the
        // remaining ~3.4 units, so boo reaches the target exactly and the jump flag is cleared.
        Assert.InRange(boo.transform.position.x, 0.9f, 1.2f);
        Engine.Run(4);
        Assert.Equal(boo.target, boo.transform.position);
        Assert.False(boo.GetComponent<Animator>().GetBool("jump"));

        // A collision with an untagged object named "tree" does nothing. The tree counts only once
        // it carries the tag "Tree3", so the tag, not the name, is matched.
        boo.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Obj("tree", null) });
        Assert.False(boo.iscolide);
        trees.tree[3].tag = "Tree3";
        boo.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = trees.tree[3] });
        Assert.True(boo.iscolide);
        Assert.Equal("Tree3Anim", trees.anim[3].state);
        // The tree's coin appears after the next Step, and boo's collider is off.
        Engine.Step();
        Assert.Equal(-3.52f, Found<Coinanim>().transform.position.x, 4);
        Assert.False(boo.circleCollider.enabled);
    }

    [Fact]
    public void ParkFriendsHopWhenTheirTimerRunsOutAndTipsChange()
    {
        GameObject boo = Obj("boo");
        boo.tag = "boo";
        // Each pair is a friend type and the seconds its hop timer is expected to take.
        foreach (var (type, wait) in new[] { (typeof(BooFrind1), 7f), (typeof(BooFrind2), 9f), (typeof(BooFrind3), 12f), (typeof(BooFrind4), 10f) })
        {
            Engine.Reset();
            // The object is created inactive and only activated once _jump and the targets are
            // set.
            GameObject go = Obj(type.Name, null, false);
            BooAnim hop = Hopper(go);
            dynamic friend = go.AddComponent(type);
            friend._jump = hop;
            // Four identical points, so whichever target the friend picks, target1 must become (3,
            // 0).
            friend.target = Enumerable.Repeat(new Vector3(3, 0), 4).ToArray();
            go.SetActive(true);
            // Running to 0.1 s before and then 0.1 s after the wait brackets the timer: target1 is
            // still zero, then set.
            Engine.Run(wait - 0.1f);
            Assert.Equal(Vector3.zero, (Vector3)friend.target1);
            Engine.Run(0.2f);
            Assert.Equal(new Vector3(3, 0), (Vector3)friend.target1);
            Assert.True(go.GetComponent<Animator>().GetBool("jump"));
            go.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = boo });
            Engine.Step();
            Assert.True((bool)friend.iscolide);
            // One Step after touching boo, the friend sits between x 0.1 and 0.3 with its collider
            // disabled.
            Assert.InRange(go.transform.position.x, 0.1f, 0.3f);
            Assert.False(go.GetComponent<CircleCollider2D>().enabled);
        }

        // Eleven tips, with the TextMesh child added afterwards for messageText.
        MessageText tips = Add<MessageText>("Tips", "Untagged", null, m => m.messages = Enumerable.Range(0, 11).Select(i => "tip" + i).ToArray());
        Add<TextMesh>("text", "Untagged", tips);
        // At 6.9 s the text is "tip1". By 7.1 s the timer has restarted below 1, and the check
        // uses messageno, so it holds whichever tip comes next.
        Engine.Run(6.9f);
        Assert.Equal("tip1", tips.messageText.text);
        Engine.Run(0.2f);
        Assert.True(tips.timer < 1);
        Assert.Equal("tip" + tips.messageno, tips.messageText.text);
    }

    [Fact]
    public void BedShowsDirtAndTheLampPutsBooToSleepAndWakesIt()
    {
        GamePlay game = Pet();
        // A sleeping clip is given so the loop source asserted below has something to play.
        SoundManager.Instance.boosleepingSound = new AudioClip();
        // BooDirt 40 shows as dirt alpha 0.4. With 150, re-enabling the bed shows alpha 1 and caps
        // GamePlay.booDirt at 100, so the value reads as dirt / 100 clamped.
        PlayerPrefs.SetFloat("BooDirt", 40);
        BedScene bed = Add<BedScene>("Bed", "Untagged", null, b =>
        {
            b.sleepingBg = Obj();
            b.awakingBg = Obj();
            b.sweerDreams = Obj();
            b.zzz = Obj();
            b.mainCharacter = Obj();
            b.sleepingCharatcer = Obj();
            b.dirt = Add<UITexture>();
        });
        Assert.Equal(0.4f, bed.dirt.alpha, 4);
        PlayerPrefs.SetFloat("BooDirt", 150);
        bed.gameObject.SetActive(false);
        bed.gameObject.SetActive(true);
        Assert.Equal(1, bed.dirt.alpha);
        Assert.Equal(100, GamePlay.booDirt);
        Engine.Step();

        // The first lamp click puts boo to sleep. The second wakes it, stops the loop, hides the
        // lamp gesture and stores the LampGesture key.
        bed.OnLampClick();
        Assert.True(game.isSleeping && bed.zzz.activeSelf && bed.sleepingCharatcer.activeSelf && !bed.mainCharacter.activeSelf);
        Assert.True(SoundManager.Instance.inGameLoopAudioSource.isPlaying);
        bed.OnLampClick();
        Assert.False(game.isSleeping || bed.zzz.activeSelf || SoundManager.Instance.inGameLoopAudioSource.isPlaying);
        Assert.True(bed.mainCharacter.activeSelf);
        Assert.False(game.lampGesture.activeSelf);
        Assert.True(PlayerPrefs.HasKey("LampGesture"));

        // Boo falls asleep, then the bed is re-enabled: it wakes, and the next click sleeps again.
        bed.OnLampClick();
        bed.gameObject.SetActive(false);
        bed.gameObject.SetActive(true);
        Assert.False(game.isSleeping || bed.zzz.activeSelf);
        bed.OnLampClick();
        Assert.True(game.isSleeping);
    }

    /// <summary>
    /// Builds a pressable tool root with a head child that carries the given tool script and every
    /// field it uses. The head is activated only after all fields are assigned.
    /// </summary>
    static dynamic Tool(Type type)
    {
        GameObject tool = Obj(type.Name);
        tool.AddComponent<BoxCollider>();
        tool.AddComponent<ToolController>();
        GameObject head = Obj("head", tool, false);
        head.AddComponent<BoxCollider>();
        dynamic t = head.AddComponent(type);
        t.gesture = Obj("gesture");
        t.bodyITem = Add<UITexture>();
        t.progressBar = Add<UIProgressBar>("bar", "Untagged", Obj("barRoot", null, false));
        t.boo = Add<Animator>();
        t.placementItem = Obj("place");
        t.booImage = Add<UI2DSprite>();
        t.booImage.gameObject.AddComponent<UI2DSpriteAnimation>().frames = new Sprite[2];
        t.booEyes = Obj();
        t.healthParticle = Obj();
        head.SetActive(true);
        return t;
    }

    /// <summary>
    /// Presses the tool, then strokes the body until the given bath item activates, for at most 400
    /// strokes. Soap gains 0.003 progress per stroke (0.03 after 10), so about 334 strokes finish
    /// it within the bound. The assert fails if it never completes.
    /// </summary>
    static void Scrub(dynamic tool, Collider body, GameObject until)
    {
        tool.transform.parent.gameObject.SendMessage("OnPress", true);
        for (int i = 0; i < 400 && !until.activeSelf; i++) tool.SendMessage("OnTriggerStay", body);
        Assert.True(until.activeSelf);
    }

    [Fact]
    public void BathSoapShowerAndTowelCleanBooOneAfterAnother()
    {
        Pet();
        // All three bath items start inactive, and finishing soap, shower and towel activates "1",
        // "2" and "nextButton" in turn.
        BathScene bath = Add<BathScene>("Bath", "Untagged", null, b => b.bathItems = new[] { Obj("1", null, false), Obj("2", null, false), Obj("nextButton", null, false) });
        GamePlay.booDirt = 50;
        GamePlay.booHealth = 50;
        GamePlay.currentXp = 10;
        dynamic soap = Tool(typeof(Soap));
        soap.BubbleParticle = Obj();
        // Body alpha starts at 0 and follows the progress bar: 10 strokes give 0.03 for both.
        soap.bodyITem.alpha = 0;
        GameObject soapTool = soap.transform.parent.gameObject;
        Engine.Step();
        // Pressing hides the gesture and shows the bar root, and releasing brings the gesture
        // back.
        soapTool.SendMessage("OnPress", true);
        Assert.False(soap.gesture.activeSelf);
        Assert.True(soap.progressBar.transform.parent.gameObject.activeSelf);
        soapTool.SendMessage("OnPress", false);
        Assert.True(soap.gesture.activeSelf);
        soapTool.SendMessage("OnPress", true);
        BoxCollider body = Add<BoxCollider>("body", "soap");
        for (int i = 0; i < 10; i++) soap.SendMessage("OnTriggerStay", body);
        Assert.Equal(0.03f, (float)soap.progressBar.value, 4);
        Assert.Equal(0.03f, (float)soap.bodyITem.alpha, 4);
        // Ten strokes take dirt from 50 to 49 (to 3 decimals), raise health, and with XP 10
        // beforehand give xpLevel 1.
        Assert.Equal(49, GamePlay.booDirt, 3);
        Assert.True(GamePlay.booHealth > 50);
        Assert.Equal(1, PlayerPrefs.GetInt("xpLevel"));
        Scrub(soap, body, bath.bathItems[0]);
        // Finishing saves the current dirt to BooDirt.
        Assert.Equal(GamePlay.booDirt, PlayerPrefs.GetFloat("BooDirt"));
        // Once finished, pressing no longer shows the bar. After 1.1 s two coins exist and the
        // tool is back on its placement item.
        soapTool.SendMessage("OnPress", true);
        Assert.False(soap.progressBar.transform.parent.gameObject.activeSelf);
        Engine.Run(1.1f);
        Assert.Equal(2, Coins());
        Assert.Equal(soap.placementItem.transform.position, soapTool.transform.position);

        // The shower works on the body soap tagged "soap".
        UITexture soapOnBody = Add<UITexture>("soapOnBody", "soap");
        dynamic shower = Tool(typeof(Shower));
        shower.BubbleParticle = Obj();
        shower.bodysoap = soapOnBody;
        shower.bodydirt = Add<UITexture>();
        shower.boobathingAnimation = new[] { new Sprite(), new Sprite() };
        shower.showerParticle = Add<ParticleEmitter>().gameObject;
        Scrub(shower, soapOnBody.gameObject.AddComponent<BoxCollider>(), bath.bathItems[1]);

        dynamic towel = Tool(typeof(Towel));
        // The towel starts with body alpha 1, dries the "waterDrops" collider, and dirt ends at 0.
        towel.bodyITem.alpha = 1;
        Scrub(towel, Add<BoxCollider>("drops", "waterDrops"), bath.bathItems[2]);
        Assert.Equal(0, GamePlay.booDirt);
    }

    static GameObject Edible<T>(string number) where T : Component
    {
        // Each edible prefab gets a texture named after its number, which is how tests tell
        // spawned items apart.
        GameObject item = Engine.Prefab("edible" + number);
        item.AddComponent<UITexture>().mainTexture = Tex(number);
        item.AddComponent<BoxCollider>();
        item.AddComponent<ToolController>();
        item.AddComponent<TweenScale>();
        dynamic eat = item.AddComponent<T>();
        eat.gesture = Obj("gesture", item);
        eat.eatingAnimation = Obj("eating", item, false);
        eat.BooHealthParticle = Obj("health", item, false);
        return item;
    }

    static EatingScene Feeding()
    {
        return Add<EatingScene>("EatingScene", "EatingScene", null, e =>
        {
            // Item n (1 to 9) pairs with itemCounts[n - 1]: "3" with index 2 for pineapple, and
            // "2" with index 1 for pear.
            e.items = Enumerable.Range(1, 9).Select(i => Edible<EatingFruit>(i.ToString())).ToArray();
            foreach (GameObject fruit in e.items)
            {
                fruit.GetComponent<EatingFruit>().foodParticle = Add<ParticleEmitter>("particle", "Untagged", fruit);
                fruit.GetComponent<EatingFruit>().BooHungerParticle = Obj("hunger", fruit, false);
            }
            e.itemCounts = Enumerable.Range(0, 9).Select(i => Add<UILabel>()).ToArray();
            e.plate = Obj("plate").transform;
        });
    }

    [Fact]
    public void FeedingAFruitRaisesHungerUsesStockAndSpawnsTheNext()
    {
        // Pineapple stock 2 shows as label "2", and the first fruit spawned is item "3".
        PlayerPrefs.SetInt("NumberOFPineapple", 2);
        Pet();
        EatingScene eating = Feeding();
        GamePlay.booHunger = GamePlay.booHealth = 50;
        GamePlay.currentXp = 0;
        Engine.Step();
        Assert.Equal("2", eating.itemCounts[2].text);
        EatingFruit fruit = Found<EatingFruit>();
        Assert.Equal("3", fruit.GetComponent<UITexture>().mainTexture.name);

        // Dragging by (5, 2) puts the fruit at plate + (5, 2). After the mouth trigger, another
        // drag leaves it at that same spot.
        fruit.SendMessage("OnDrag", new Vector2(5, 2));
        Assert.Equal(eating.plate.position + new Vector3(5, 2), fruit.transform.position);
        BoxCollider mouth = Add<BoxCollider>("mouth", "mouth");
        fruit.SendMessage("OnTriggerEnter", mouth);
        fruit.SendMessage("OnDrag", new Vector2(5, 2));
        Assert.Equal(eating.plate.position + new Vector3(5, 2), fruit.transform.position);
        // Eating gives +1 hunger, +1 health and +1 XP, uses one pineapple, and disables dragging.
        Assert.Equal(new[] { 51f, 51 }, new[] { GamePlay.booHunger, GamePlay.booHealth });
        Assert.Equal(1, EatingScene.numberOfPineapple);
        Assert.Equal(1, GamePlay.currentXp);
        Assert.False(fruit.GetComponent<ToolController>().enabled);
        Engine.Step();
        // One Step later the eaten fruit and a newly spawned one both exist. After 0.5 s the eaten
        // one is gone, the stock 1 is saved and one coin has dropped.
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<EatingFruit>().Length);
        Engine.Run(0.5f);
        Assert.False(fruit);
        Assert.Equal(1, PlayerPrefs.GetInt("NumberOFPineapple"));
        Assert.Equal(1, Coins());
    }

    static T ShopItem<T>(string number, GameObject spot) where T : Component
    {
        // Makes a shelf prefab tagged "item" + number at (5, 5) with one placement spot, and
        // returns an instantiated copy rather than the prefab.
        GameObject prefab = Engine.Prefab("shelf" + number);
        prefab.tag = "item" + number;
        prefab.transform.position = new Vector3(5, 5);
        prefab.AddComponent<UITexture>().mainTexture = Tex(number);
        prefab.AddComponent<TweenRotation>();
        dynamic item = prefab.AddComponent<T>();
        item.placement = new[] { spot };
        return UnityEngine.Object.Instantiate(prefab).GetComponent<T>();
    }

    [Fact]
    public void FruitShopSellsAFruitForAHundredCoins()
    {
        // 150 coins and a pear at 100 leave 50. A second buy with 50 changes nothing and puts
        // CoinsShop on top of the navigation stack.
        PlayerPrefs.SetInt("TotalCoins", 150);
        GamePlay game = Pet();
        GameNavigationController nav = Found<GameNavigationController>();
        EatingScene eating = Feeding();
        GameObject spot = Obj("spot");
        spot.transform.position = new Vector3(7, 1);
        FruitInShop pear = ShopItem<FruitInShop>("2", spot);
        Add<FruitShop>("FruitShop", "Untagged", null, s => s.shopItems = new[] { Engine.Prefab("other"), pear.gameObject });
        Engine.Step();
        // With no stock, no fruit exists until the pear is bought, after which fruit "2" spawns.
        Assert.Null(Found<EatingFruit>());
        pear.OnClickFruit();
        Assert.Equal(50, GamePlay.coins);
        Assert.Equal("50", game.coinsText.text);
        Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, EatingScene.numberOfPear);
        Assert.Equal("1", eating.itemCounts[1].text);
        Assert.Equal(1, PlayerPrefs.GetInt("NumberOFPear"));
        Assert.Equal("2", Found<EatingFruit>().GetComponent<UITexture>().mainTexture.name);
        // After 1.05 s the pear sits on its spot with rotation stopped, and a second FruitInShop
        // exists.
        Engine.Run(1.05f);
        Assert.Equal(spot.transform.position, pear.transform.position);
        Assert.False(pear.GetComponent<TweenRotation>().enabled);
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<FruitInShop>().Length);

        pear.OnClickFruit();
        Assert.Equal(50, GamePlay.coins);
        Assert.Equal(State.CoinsShop, nav.NavigationStackPeek());
    }

    [Fact]
    public void MedicineIsBoughtForCoinsAndRaisesHealthWhenTaken()
    {
        // 100 coins buy medicine 4 and leave 0, shown in itemCounts[3].
        PlayerPrefs.SetInt("TotalCoins", 100);
        GamePlay game = Pet();
        MedicineScene medicine = Add<MedicineScene>("MedicineScene", "MedicineScene", null, m =>
        {
            m.items = Enumerable.Range(1, 9).Select(i => Edible<EatingMedicine>(i.ToString())).ToArray();
            foreach (GameObject item in m.items) item.GetComponent<EatingMedicine>().Particle = Add<ParticleEmitter>("particle", "Untagged", item);
            m.itemCounts = Enumerable.Range(0, 9).Select(i => Add<UILabel>()).ToArray();
            m.plate = Obj("plate").transform;
        });
        MecineInShop shopItem = ShopItem<MecineInShop>("4", Obj("spot"));
        Add<MedicineShop>("MedicineShop", "Untagged", null, s => s.shopItems = new[] { shopItem.gameObject });
        GamePlay.booHealth = 50;
        GamePlay.currentXp = 0;
        Engine.Step();
        Assert.Null(Found<EatingMedicine>());
        shopItem.OnClickMedicine();
        Assert.Equal(0, GamePlay.coins);
        Assert.Equal(1, MedicineScene.numberOfMedicine4);
        Assert.Equal("1", medicine.itemCounts[3].text);
        Assert.Equal(1, PlayerPrefs.GetInt("NumberOfMedicine4"));
        Engine.Run(1.05f);
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<MecineInShop>().Length);

        // Taking the pill gives +1 health and uses the stock. Unlike fruit, it gives no XP and no
        // coin, and no new pill spawns from empty stock.
        EatingMedicine pill = Found<EatingMedicine>();
        pill.SendMessage("OnTriggerEnter", Add<BoxCollider>("mouth", "mouth"));
        Assert.Equal(51, GamePlay.booHealth);
        Assert.Equal(0, MedicineScene.numberOfMedicine4);
        Engine.Run(0.5f);
        Assert.False(pill);
        Assert.Equal(0, PlayerPrefs.GetInt("NumberOfMedicine4"));
        Assert.Equal(0, GamePlay.currentXp);
        Assert.Equal(0, Coins());
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<EatingMedicine>());
    }

    [Fact]
    public void XpRaisesTheLevelAndTheMapMovesBooToIt()
    {
        GamePlay game = Pet();
        // Three IncreaseXp calls from 25 XP reach level 2 with 5 XP left.
        GamePlay.currentXp = 25;
        game.IncreaseXp();
        game.IncreaseXp();
        game.IncreaseXp();
        Assert.Equal(2, PlayerPrefs.GetInt("xpLevel"));
        Assert.Equal(5, GamePlay.currentXp);

        // PrexpLevel 1 against xpLevel 2: boo starts on placments[0] and PrexpLevel becomes 2. By
        // 1.8 s boo is on placments[1], so the placement index is level - 1.
        PlayerPrefs.SetInt("PrexpLevel", 1);
        BooMoveonMap map = Add<BooMoveonMap>("Map", "Untagged", null, m =>
        {
            m.Mapscr = Add<UIPanel>();
            m.newpos = Enumerable.Range(0, 11).Select(i => new Vector3(i, 0)).ToArray();
            m.boo = Obj("boo");
            m.placments = Enumerable.Range(0, 48).Select(i => Obj("place" + i)).ToArray();
            // Placement i sits at (i, 1), so boo's x reads directly as the index.
            for (int i = 0; i < 48; i++) m.placments[i].transform.position = new Vector3(i, 1);
        });
        Engine.Step();
        Assert.Equal(new Vector3(0, 1), map.boo.transform.position);
        Assert.Equal(2, PlayerPrefs.GetInt("PrexpLevel"));
        Engine.Run(1.8f);
        Assert.Equal(new Vector3(1, 1), map.boo.transform.position);

        // Both levels at 46: the instantiated copy starts again, scrolls the map to newpos[10] =
        // (10, 0) and puts boo on placments[45].
        PlayerPrefs.SetInt("xpLevel", 46);
        PlayerPrefs.SetInt("PrexpLevel", 46);
        map = UnityEngine.Object.Instantiate(map);
        Engine.Step();
        Assert.Equal(new Vector3(10, 0), map.Mapscr.transform.localPosition);
        Assert.Equal(new Vector3(45, 1), map.boo.transform.position);
        // Backbutton switches to MainScene after one Step.
        map.Backbutton();
        Engine.Step();
        Assert.Equal("MainScene", Scene);
    }
}
