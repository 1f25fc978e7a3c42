/*
 * Builds each menu scene's objects in code and registers every builder with Engine under its scene
 * name. Each builder adds the scene scripts with Placeholders.Add, then assigns the references
 * that need a real structure, such as child panels, buttons, sprites or level buttons. Only after
 * that does it call Placeholders.Fill, which blanks just the slots that are still null, so the
 * custom assignments survive. Panels and popups are switched off after Fill, because Fill creates
 * several of them. Button and slider listeners forward to the scene scripts' own methods, and the
 * private helpers build the repeated UI pieces.
 */
using UnityEngine;
using UnityEngine.UI;

// The menu scenes as their scene files would hold them: the game's components with the inspector
// values the scripts need, blank UI for every reference, and popups and panels inactive.
public static class MenuScenes
{
	public static void Register()
	{
		Engine.RegisterScene("Main", BuildMain);
		Engine.RegisterScene("Intro", BuildIntro);
		Engine.RegisterScene("ChapterSelect", BuildChapterSelect);
		// The two level-select scenes share one builder; each lambda fixes the challenge flag, so
		// Engine still receives a parameterless builder.
		Engine.RegisterScene("LevelSelect", () => BuildLevelSelect(false));
		Engine.RegisterScene("LevelSelect_Challenge", () => BuildLevelSelect(true));
		Engine.RegisterScene("Garage", BuildGarage);
		Engine.RegisterScene("Store", BuildStore);
		Engine.RegisterScene("Settings", BuildSettings);
		Engine.RegisterScene("Offers", BuildOffers);
		// No script loads this one; it holds the mode-select screen (`load ModeSelect`).
		Engine.RegisterScene("ModeSelect", BuildModeSelect);
	}

	// The first scene: the objects that live for the whole session.
	static void BuildMain()
	{
		// These scripts are added without Fill, so their public slots keep whatever AddComponent
		// and the scripts themselves give them.
		Placeholders.Add<MainController>("MainController");
		Placeholders.Add<RALVENIXDynamic>("RALVENIXDynamic");
		Placeholders.Add<LoadDynamicData>("LoadDynamicData");
		Placeholders.Add<G2WIAPHelper>("G2WIAPHelper");
		Placeholders.Add<RALVENIXBackButtonHelper>("RALVENIXBackButtonHelper");
		Placeholders.Add<CarProperties>("CarProperties");
		Placeholders.Add<Profile>("Profile");
		// The music tracks, blank.
		Placeholders.Add<AudioManager>("AudioManager").BGAudio = new AudioClip[] { new AudioClip(), new AudioClip() };
		Placeholders.Add<LevelDataManager>("LevelDataManager");
	}

	static void BuildIntro()
	{
		// Fill must run before the next lines, which call SetActive on the panels it created and
		// place the instructor picker inside CharacterSelectPanel.
		Intro intro = Placeholders.Fill(Placeholders.Add<Intro>("Intro"));
		intro.exitGamePanel.SetActive(false);
		SelectInstructor select = Placeholders.Add<SelectInstructor>("SelectInstructor", intro.CharacterSelectPanel.transform);
		Instructors(select).onClick.AddListener(() => intro.CharacterSelectContinue());
		// The panel is hidden only after its children exist; the InstructorButton below shows it
		// again.
		intro.CharacterSelectPanel.SetActive(false);
		Pressable("InstructorButton", intro.transform).onClick.AddListener(() => intro.CharacterSelectPanel.SetActive(true));
		// The showroom car behind the title.
		Placeholders.Fill(Placeholders.Add<RandomizeCars>("ShowroomCar"));
	}

	static void BuildChapterSelect()
	{
		ChapterSelect chapter = Placeholders.Add<ChapterSelect>("ChapterSelect");
		// The popups are assigned before Fill so their coin Text children can be attached; Fill
		// skips these slots because they are no longer null.
		chapter.FreeDriveLockedPopUp = Child("FreeDriveLockedPopUp", chapter.transform);
		chapter.totalCoins = Placeholders.Add<Text>("totalCoins", chapter.FreeDriveLockedPopUp.transform);
		chapter.ChallengeLockedPopUp = Child("ChallengeLockedPopUp", chapter.transform);
		chapter.totalCoinsChallenge = Placeholders.Add<Text>("totalCoinsChallenge", chapter.ChallengeLockedPopUp.transform);
		chapter.ProfilePanel = Child("ProfilePanel", chapter.transform);
		Placeholders.Fill(chapter.ProfilePanel.AddComponent<ProfileUI>());
		// This fills the remaining null slots, including the promo buttons and the other popups
		// used below.
		Placeholders.Fill(chapter);
		// Every entry must be non-null here, which holds only because Fill has already run.
		GameObject[] closed = {
			chapter.permissionPopup, chapter.FreeDriveLockedPopUp, chapter.FreeDriveUnLockedPopUp, chapter.CongratsPopUp,
			chapter.ChallengeLockedPopUp, chapter.ChallengeUnLockedPopUp, chapter.ChallengeCongratsPopUp, chapter.TimePanel, chapter.ProfilePanel
		};
		foreach (GameObject popup in closed)
			popup.SetActive(false);
		// The Profile button runs OpenProfile first, then shows the panel.
		Pressable("ProfileButton", chapter.transform).onClick.AddListener(() => {
			chapter.OpenProfile();
			chapter.ProfilePanel.SetActive(true);
		});

		// The three promo buttons show the cross-promotion images.
		DynamicAlsoPlay promo = Placeholders.Add<DynamicAlsoPlay>("AlsoPlay");
		// Each promo image sits under the matching promo button that Fill created on
		// ChapterSelect.
		promo.alsoPlayImg01 = Placeholders.Add<RawImage>("alsoPlayImg01", chapter.PromoBtn_1.transform);
		promo.alsoPlayImg02 = Placeholders.Add<RawImage>("alsoPlayImg02", chapter.PromoBtn_2.transform);
		promo.alsoPlayImg03 = Placeholders.Add<RawImage>("alsoPlayImg03", chapter.PromoBtn_3.transform);
		promo.defaultImage01 = chapter.Default_1;
		promo.defaultImage02 = chapter.Default_2;
		promo.defaultImage03 = chapter.Default_3;
	}

	// LevelSelect (75 city-driving levels) or LevelSelect_Challenge (25 challenges): one button a
	// level, named by its number, under "LevelSelectContainer".
	static void BuildLevelSelect(bool challenge)
	{
		// The level buttons go in a fresh container under LevelSelect. They are not Fill slots, so
		// adding them after Fill is harmless.
		LevelSelect levels = Placeholders.Fill(Placeholders.Add<LevelSelect>("LevelSelect"));
		RectTransform container = Placeholders.Add<RectTransform>("LevelSelectContainer", levels.transform);
		Sprite starOn = Placeholders.BlankSprite("StarON");
		Sprite starOff = Placeholders.BlankSprite("StarOff");
		Sprite lockIcon = Placeholders.BlankSprite("Lock");
		Sprite done = Placeholders.BlankSprite("Done");
		int count = challenge ? 25 : 75;
		for (int n = 1; n <= count; n++) {
			// The scene name is built from the mode and the number: button 7 loads "Level_2_7" in
			// challenge mode and "Level_1_7" otherwise.
			string scene = (challenge ? "Level_2_" : "Level_1_") + n;
			GameObject button = Placeholders.Add<Image>(n.ToString(), container).gameObject;
			Text number = Placeholders.Add<Text>("LevelNo", button.transform);
			number.text = n.ToString();
			Image[] stars = new Image[3];
			for (int i = 0; i < 3; i++) {
				stars[i] = Placeholders.Add<Image>("Star" + (i + 1), button.transform);
				stars[i].sprite = starOff;
				// Challenge levels show no stars, but the three Images are still created.
				stars[i].gameObject.SetActive(!challenge);
			}
			Image lockImage = Placeholders.Add<Image>("LockImg", button.transform);
			lockImage.sprite = lockIcon;
			// `scene` is declared inside the loop body, so each lambda captures its own value
			// rather than the last one.
			button.AddComponent<Button>().onClick.AddListener(() => levels.StartLevel(scene));
			button.AddComponent<Animator>();
			// Challenge buttons get a LevelCheck image and LevelStatusChallenge. City buttons get
			// LevelStatusCityDriving, wired to their three stars and both star sprites.
			if (challenge) {
				Image check = Placeholders.Add<Image>("LevelCheck", button.transform);
				check.sprite = done;
				LevelStatusChallenge status = button.AddComponent<LevelStatusChallenge>();
				status.LockImg = lockImage.gameObject;
				status.LevelNo = number.gameObject;
				status.LevelCheck = check.gameObject;
				status.CurrentLevelNumber = n;
			} else {
				LevelStatusCityDriving status = button.AddComponent<LevelStatusCityDriving>();
				status.star = new GameObject[] { stars[0].gameObject, stars[1].gameObject, stars[2].gameObject };
				status.LockImg = lockImage.gameObject;
				status.LevelNo = number.gameObject;
				status.StarON = starOn;
				status.StarOff = starOff;
				status.CurrentLevelNumber = n;
			}
		}
	}

	static void BuildGarage()
	{
		BaseGarage garage = Placeholders.Add<BaseGarage>("Garage");
		// The spawn point is a root object, not a child of the garage; the orbit camera below
		// targets it.
		garage.carSpawnPoint = new GameObject("CarSpawnPoint").transform;
		garage.healthBars = Bars("healthBar", garage.transform);
		garage.speedBars = Bars("speedBar", garage.transform);
		garage.ColorSliderPurchase = Child("ColorSliderPurchasePopUp", garage.transform);
		garage.NotEnoughCoinsSlider = Child("NotEnoughCoinsPopUp", garage.transform);
		// The palette: its four colour buttons, hidden with it for a locked car.
		garage.ColorButtonParent = Child("ColorButtonParent", garage.transform);
		garage.ColorButton_1 = Pressable("ColorButton_1", garage.ColorButtonParent.transform);
		garage.ColorButton_2 = Pressable("ColorButton_2", garage.ColorButtonParent.transform);
		garage.ColorButton_3 = Pressable("ColorButton_3", garage.ColorButtonParent.transform);
		garage.ColorButton_4 = Pressable("ColorButton_4", garage.ColorButtonParent.transform);
		// Fill creates the rest, including ColorSliderParent, CarLockedPopUp and the two Sliders,
		// which must exist before the SetActive and maxValue calls that follow.
		Placeholders.Fill(garage);
		garage.ColorSliderParent.SetActive(false);
		garage.ColorSliderPurchase.SetActive(false);
		garage.CarLockedPopUp.SetActive(false);
		garage.NotEnoughCoinsSlider.SetActive(false);
		// The slider runs through the palette's five colour bands.
		garage.ColorSlider.maxValue = 5;
		garage.DemoSlider.maxValue = 5;
		// The listeners drop the slider value and only call the garage methods.
		garage.ColorSlider.onValueChanged.AddListener(value => garage.ColorSliderValueChange());
		garage.DemoSlider.onValueChanged.AddListener(value => garage.Demo_ColorSliderValueChange());

		// The palette manager lists the four colour buttons created above, in order.
		PaletteMananger palettes = Placeholders.Add<PaletteMananger>("Palettes", garage.ColorButtonParent.transform);
		palettes.allPalettes = new GameObject[] {
			garage.ColorButton_1.gameObject, garage.ColorButton_2.gameObject, garage.ColorButton_3.gameObject, garage.ColorButton_4.gameObject
		};
		Image tick = Placeholders.Add<Image>("Tickmark", garage.ColorButtonParent.transform);
		tick.sprite = Placeholders.BlankSprite("Tick");
		TickmarkScript tickmark = tick.gameObject.AddComponent<TickmarkScript>();
		tick.gameObject.SetActive(false);
		// Each palette button paints its colour and shows the tick.
		for (int i = 0; i < palettes.allPalettes.Length; i++) {
			// The loop index is copied so that each closure keeps its own number; the third button
			// passes 2.
			int colour = i;
			Button button = palettes.allPalettes[i].GetComponent<Button>();
			button.onClick.AddListener(() => garage.ColorButton_MultipleColor_func(colour));
			// Listeners run in the order they were added, so the colour is applied before the tick
			// is shown.
			button.onClick.AddListener(tickmark.showTickMark);
		}

		// The "MainCamera" tag lets Camera.main find this camera, which orbits the car spawn
		// point.
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		MouseOrbitImproved orbit = camera.AddComponent<MouseOrbitImproved>();
		orbit.target = garage.carSpawnPoint;
		orbit.canRotate = true;
		camera.AddComponent<Orbit>();
	}

	static void BuildStore()
	{
		// Store needs no custom wiring, so every one of its slots gets a blank from Fill.
		Placeholders.Fill(Placeholders.Add<Store>("Store"));
	}

	static void BuildSettings()
	{
		Settings settings = Placeholders.Add<Settings>("Settings");
		// The panel is assigned before Fill so the instructor picker can be built inside it.
		settings.selectInstructorPanel = Child("selectInstructorPanel", settings.transform);
		SelectInstructor select = Placeholders.Add<SelectInstructor>("SelectInstructor", settings.selectInstructorPanel.transform);
		// In Settings, Continue closes the picker by calling ShowInstructorSelect(false).
		Instructors(select).onClick.AddListener(() => settings.ShowInstructorSelect(false));
		Placeholders.Fill(settings);
		settings.tutorialsPanel.SetActive(false);
		settings.audioPanel.SetActive(false);
		settings.selectInstructorPanel.SetActive(false);
		// The value is set before the listener is added, so this start value does not call
		// ChangeAudioVolume.
		settings.volumeController.value = 1;
		settings.volumeController.onValueChanged.AddListener(value => settings.ChangeAudioVolume());
		// The sensitivity slider spans 0 to 2 around the default 1.
		settings.tiltSensitivitySlider.maxValue = 2;
		settings.tiltSensitivitySlider.onValueChanged.AddListener(value => settings.ChangeSensitivity());
	}

	static void BuildOffers()
	{
		// Offers holds only a bare panel object with a RectTransform and no script.
		new GameObject("OffersPanel").AddComponent<RectTransform>();
	}

	// The mode-select screen with its own MainMenu, rate-us button and purchase buttons.
	static void BuildModeSelect()
	{
		Placeholders.Fill(Placeholders.Add<MainMenu>("MainMenu"));
		ModeselectionScript modes = Placeholders.Add<ModeselectionScript>("ModeSelect");
		// These are the three page offsets, each a further step of -1024, or -1136 in the iphone
		// set.
		modes.pagePos = new int[] { 0, -1024, -2048 };
		modes.iphonePagePos = new int[] { 0, -1136, -2272 };
		modes.dots = new Image[] {
			Placeholders.Add<Image>("Dot1", modes.transform), Placeholders.Add<Image>("Dot2", modes.transform), Placeholders.Add<Image>("Dot3", modes.transform)
		};
		modes.garageBlip = Placeholders.Add<GarageButtons>("GarageButton", modes.transform);
		modes.LevelSelectPanel = Child("LevelSelectPanel", modes.transform);
		// The level panel and its buttons are built before Fill, so Fill leaves them alone.
		LevelButtons(modes.LevelSelectPanel.transform);
		modes.downloadPanel = Child("downloadPanel", modes.transform);
		Placeholders.Fill(modes);
		modes.LevelSelectPanel.SetActive(false);
		modes.downloadPanel.SetActive(false);
		Placeholders.Add<StarsRequired>("StarsRequired", modes.transform);
		Pressable("RateUsButton", modes.transform).gameObject.AddComponent<RateUsButton>();
		Placeholders.Add<rateuscount>("RateUsCounter", modes.transform);
		// This button is set to buy the pink Lamborghini through PurchaseButtons' enum.
		Pressable("PinkLamboButton", modes.transform).gameObject.AddComponent<PurchaseButtons>().myType = PurchaseButtons.allPurchasableCars.pinkLambo;
	}

	// The level panel's numbered buttons, each showing its saved "Level<n>" value (SelectLevelButtons).
	static void LevelButtons(Transform panel)
	{
		Sprite starOn = Placeholders.BlankSprite("StarON");
		Sprite starOff = Placeholders.BlankSprite("StarOff");
		for (int n = 1; n <= 3; n++) {
			Button button = Pressable(n.ToString(), panel);
			button.gameObject.AddComponent<Animator>();
			SelectLevelButtons select = button.gameObject.AddComponent<SelectLevelButtons>();
			select.star = starOn;
			select.noStar = starOff;
			// GetChild(0) is the Text that Pressable adds, because it is created before the stars
			// and lock.
			select.text = button.transform.GetChild(0).gameObject;
			select.text.GetComponent<Text>().text = n.ToString();
			Image[] stars = new Image[3];
			for (int i = 0; i < 3; i++) {
				stars[i] = Placeholders.Add<Image>("Star" + (i + 1), button.transform);
				stars[i].sprite = starOff;
			}
			select.star1 = stars[0];
			select.star2 = stars[1];
			select.star3 = stars[2];
			select.locksprite = Placeholders.Add<Image>("LockImg", button.transform).gameObject;
			select.locksprite.GetComponent<Image>().sprite = Placeholders.BlankSprite("Lock");
		}
	}

	// The four instructor buttons, each with its tick, and the Continue button (returned).
	static Button Instructors(SelectInstructor select)
	{
		string[] names = { "Katie", "Owen", "Beckie", "Lucas" };
		Sprite tickSprite = Placeholders.BlankSprite("Tick");
		// The tick array is sized from the names, so each tick lines up with its button index.
		select.Chosen_CharacterTick = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) {
			// The index is copied so that each button selects its own character, from 0 for the
			// first name to 3 for the last.
			int tickNo = i;
			Button button = Pressable(names[i], select.transform);
			button.onClick.AddListener(() => select.SelectCharacter(tickNo));
			Image tick = Placeholders.Add<Image>("Tick", button.transform);
			tick.sprite = tickSprite;
			tick.gameObject.SetActive(false);
			select.Chosen_CharacterTick[i] = tick.gameObject;
		}
		select.ContinueCharacterSelection = Pressable("Continue", select.transform);
		// This finds the Text child that Pressable gave the Continue button.
		select.ContinueBtnText = select.ContinueCharacterSelection.GetComponentInChildren<Text>();
		// The caller attaches the scene's own Continue action to the returned button.
		return select.ContinueCharacterSelection;
	}

	// A button as Unity's menu makes one: an Image, the Button, and a child Text.
	static Button Pressable(string name, Transform parent)
	{
		// The Text child is created before the Button is added, so callers can count on it being
		// child 0.
		GameObject go = Placeholders.Add<Image>(name, parent).gameObject;
		Placeholders.Add<Text>("Text", go.transform).text = "";
		return go.AddComponent<Button>();
	}

	static GameObject Child(string name, Transform parent)
	{
		// Unlike Placeholders.Add, this adds no component, and it always needs a parent.
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	// Six bars, each an Image.
	static GameObject[] Bars(string name, Transform parent)
	{
		// The bars are named from 1, for example "healthBar1" to "healthBar6".
		GameObject[] bars = new GameObject[6];
		for (int i = 0; i < bars.Length; i++)
			bars[i] = Placeholders.Add<Image>(name + (i + 1), parent).gameObject;
		return bars;
	}
}
