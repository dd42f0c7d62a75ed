/*
 * Runs the Unity main menu scene. It shows and hides groups of menu objects for the level buttons,
 * profile, language popup and animal picker, and hands off to the Loading, Forest and Tutorial
 * scenes. Awake builds the category lists, subscribes to cloud message events and schedules at
 * most one local reminder per calendar day. Start waits briefly, seeds and reads PlayerPrefs,
 * syncs animal ownership from the purchase inventory and builds the animal carousel. Update
 * follows the animal the carousel centres, and refreshes the label and the buy or select button
 * once each time isPicking is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MenuController : MonoBehaviour {


    #region cloudmsg

    public const string SENDER_ID = "YOUR_GCM_SENDER_ID";

    /// <summary>
    /// Event names that Awake subscribes to on GoogleCloudMessageService; each is paired with one
    /// of the dialog handlers below.
    /// </summary>
    public const string CLOUD_MESSAGE_SERVICE_REGISTRATION_FAILED = "cloud_message_service_registration_failed";
    public const string CLOUD_MESSAGE_SERVICE_REGISTRATION_RECIVED = "cloud_message_service_registration_recived";
    public const string CLOUD_MESSAGE_LOADED = "cloud_message_loaded";

    /// <summary>
    /// Null until FillLocalNotfMessages runs. Awake calls it only when no reminder has been
    /// scheduled under today's date key.
    /// </summary>
    private string[] localNotificationMessages;
#endregion
    public GameObject g_ScrollViewAnimal, g_LanguagePopUp, g_LanguageButton, g_ProfileButton;
    public GameObject[] g_Levels;
    public GameObject tutorialButton, g_LeaderBoard, g_Left, g_Right, closeButtonPickAnimal;
    public UILabel ui_currentFarmAnimal;
    public UILabel ui_currentForestAnimal;
    public UILabel ui_currentDinoAnimal;
    /// <summary>
    /// The object the carousel has centred. Update sets it, and BuyOrSelectAnimal,
    /// CheckIfAnimalIsPurchased and PickAnimal read its name as the PlayerPrefs key and product
    /// suffix.
    /// </summary>
    private GameObject currentAnimalChosen;
    /// <summary>
    /// The runtime copy of all_Animals made in Start. It is null until then, which is why
    /// PickAnimal and OpenLanguageSettings check it before use.
    /// </summary>
    private GameObject g_animals;
    public GameObject g_Profile;
    public GameObject pickAnimalButton; // Button in Main Menu [Botton right of the screen]
    public GameObject buyAnimalButton; // Button inside the Animal Picker Screen [After ScrollViewer]
    public GameObject selectAnimalButton; // Button inside the Animal Picker Screen [After ScrollViewer]
    public UILabel animalCategoryLabel; // Label inside the Animal Picker Screen [After ScrollViewer]
    public Camera secondCamera;
    /// <summary>
    /// OpenLanguageSettings flips this flag and RemoveLanguageSettings flips it back, so the
    /// popup's open and closed branches depend on the two staying paired.
    /// </summary>
    bool b_LanguageSettings;
    /// <summary>
    /// ProfileButton flips this on each press to choose between opening and closing the profile
    /// panel.
    /// </summary>
    bool b_ProfileButton;
    bool b_ChangeAnimal;
    /// <summary>
    /// Scene name taken from the centred animal's MainMenuAnimals component. BuyOrSelectAnimal
    /// matches it against "Farm", "Forest" and "Prehistoric".
    /// </summary>
    string s_sceneAnimalChosen;
    /// <summary>
    /// Area index for the next scene: 0 farm, 1 forest, 2 prehistoric. As a static field it keeps
    /// its value when the Loading scene replaces this one.
    /// </summary>
    public static int i_levelPicked = 0;
    public UILabel debugger;
    /// <summary>
    /// Template for the carousel. Start instantiates a copy, and every later show, hide and scroll
    /// acts on that copy through g_animals.
    /// </summary>
    public GameObject all_Animals;

    private AndroidJavaClass javaClass;
    private AndroidJavaObject jo;
    private AndroidJavaObject jop;
    private AndroidJavaObject _plugin;


    #region cloud

    public static bool IsRegistred;
    public static string s_token;

    /// <summary>
    /// Starts registration with SENDER_ID. The outcome comes back through the events Awake
    /// subscribes to, which route to the dialog handlers below.
    /// </summary>
    void Reg()
    {
        GoogleCloudMessageService.instance.RgisterDevice(SENDER_ID);
    }

    /// <summary>
    /// Each of these three listeners only shows a native dialog. No state in this class changes on
    /// registration or on a message.
    /// </summary>
    void OnRegFailed()
    {
        AndroidNative.showMessage("Reg Failed", "GCM Registration failed :(");
    }

    void OnRegstred()
    {
        AndroidNative.showMessage("Regstred", "GCM REG ID: " + GoogleCloudMessageService.instance.registrationId);

    }

    void OnMessageLoaded()
    {
        AndroidNative.showMessage("Message Loaded", "Last GCM Message: " + GoogleCloudMessageService.instance.lastMessage);
    }

    /// <summary>
    /// Calls the native registration directly instead of going through the
    /// GoogleCloudMessageService instance that Reg uses.
    /// </summary>
    public void RgisterDevice(string senderId)
    {
        AndroidNative.GCMRgisterDevice(senderId);
    }
#endregion

    /// <summary>
    /// The coroutine is started by its string name, so the name here must match the ScrollRight
    /// method exactly.
    /// </summary>
    public void ScrollArrowRight()
    {
        StartCoroutine("ScrollRight");
    }

    public void ScrollArrowLeft()
    {
        StartCoroutine("ScrollLeft");
    }

    /// <summary>
    /// Sets both flags so the next Update reads the centred animal and refreshes the label and
    /// buttons once.
    /// </summary>
    public void ScrollFromSpringPanel()
    {
        startLooking = true;
        print("Scroll FromSpringPanel / is Picking = true");
        isPicking = true;
    }
    
    /// <summary>
    /// Shifts the SpringPanel target by -4 on x and enables the spring. After 0.2 s it turns
    /// UICenterOnChild off and, one short wait later, back on, so centring starts again from where
    /// the spring moved the panel. Only then are the flags set, so Update refreshes from the animal
    /// that settled in the centre.
    /// </summary>
    IEnumerator ScrollRight (){
        g_animals.GetComponent<SpringPanel>().target = new Vector3(g_animals.GetComponent<SpringPanel>().target.x - 4, g_animals.GetComponent<SpringPanel>().target.y, g_animals.GetComponent<SpringPanel>().target.z);
        g_animals.GetComponent<SpringPanel> ().enabled = true;
        yield return new WaitForSeconds(0.2f);
        g_animals.GetComponent<UICenterOnChild>().enabled = false;
        yield return new WaitForSeconds(0.02f);
        g_animals.GetComponent<UICenterOnChild>().enabled = true;
        startLooking = true;
        print("ScrollRight / is Picking = true");
        isPicking = true;
    }

    /// <summary>
    /// Mirror of ScrollRight that shifts the target by +4 on x, with the same waits and flags.
    /// </summary>
    IEnumerator ScrollLeft (){
        g_animals.GetComponent<SpringPanel>().target = new Vector3(g_animals.GetComponent<SpringPanel>().target.x + 4, g_animals.GetComponent<SpringPanel>().target.y, g_animals.GetComponent<SpringPanel>().target.z);
        g_animals.GetComponent<SpringPanel> ().enabled = true;
        yield return new WaitForSeconds(0.2f);
        g_animals.GetComponent<UICenterOnChild>().enabled = false;
        yield return new WaitForSeconds(0.02f);
        g_animals.GetComponent<UICenterOnChild>().enabled = true;
        startLooking = true;
        print("ScrollLeft / is Picking = true");
        isPicking = true;
    }

	/// <summary>
	/// Calls connect and then opens the leaderboard UI in the same frame, with no wait between the
	/// two calls.
	/// </summary>
	public void LeaderBoard(){
        GooglePlayConnection.instance.connect();
		GooglePlayManager.instance.showLeaderBoardsUI ();
	}
    
    void InitializeInApp() {
        // Start calls this after LoadAnimalPrefs has already queried the purchase inventory.
        GPaymnetManagerExample.init();
    }

    void InitializeGoogleAnalytics() {
        // Sends one screen view for the main menu. Start calls it after StartTracking.
        AndroidGoogleAnalytics.instance.SendView("Android - Main Menu");
    }

    /// <summary>
    /// For each area, writes a default animal on first run, then shows the stored name capitalised
    /// by StringUpper. A stored "sheep" appears as "Current Farm Animal: Sheep". Both branches set
    /// the same label; only the seeding differs.
    /// </summary>
    void LoadPlayerPrefs() {
        if (!PlayerPrefs.HasKey("Farm")) {
            PlayerPrefs.SetString("Farm", "sheep");
            string theOutput = "Current Farm Animal: " + StringUpper(PlayerPrefs.GetString("Farm"));
            ui_currentFarmAnimal.text = theOutput;
        }
        else {
            string theOutput = "Current Farm Animal: " + StringUpper(PlayerPrefs.GetString("Farm"));
            ui_currentFarmAnimal.text = theOutput;
        }
        
        if (!PlayerPrefs.HasKey("Forest")) {
            PlayerPrefs.SetString("Forest", "elephant");
            string theOutput = "Current Forest Animal: " + StringUpper(PlayerPrefs.GetString("Forest"));
            ui_currentForestAnimal.text = theOutput;
        }
        else {
            string theOutput = "Current Forest Animal: " + StringUpper(PlayerPrefs.GetString("Forest"));
            ui_currentForestAnimal.text = theOutput;
        }
        
        if (!PlayerPrefs.HasKey("Prehistoric")) {
            PlayerPrefs.SetString("Prehistoric", "stegosaurus");
            string theOutput = "Current Dino Animal: " + StringUpper(PlayerPrefs.GetString("Prehistoric"));
            ui_currentDinoAnimal.text = theOutput;
        }
        else {
            string theOutput = "Current Dino Animal: " + StringUpper(PlayerPrefs.GetString("Prehistoric"));
            ui_currentDinoAnimal.text = theOutput;
        }

        // The profile button's collider is off while s_animalPicked is refilled and back on
        // afterwards. The array must already be allocated, which Start does before its first call.
        g_ProfileButton.GetComponent<BoxCollider> ().enabled = false;
        // Slots 0, 1 and 2 follow the same farm, forest, prehistoric order as i_levelPicked.
        s_animalPicked[0] = StringUpper(PlayerPrefs.GetString("Farm"));
        s_animalPicked[1] = StringUpper(PlayerPrefs.GetString("Forest"));
        s_animalPicked[2] = StringUpper(PlayerPrefs.GetString("Prehistoric"));
        g_ProfileButton.GetComponent<BoxCollider> ().enabled = true;
    }

    /// <summary>
    /// Update does nothing with the carousel until this is true. Start sets it after the clone
    /// exists, and the scroll methods set it again.
    /// </summary>
    bool startLooking;

    void Awake() {

        // Only the first MenuController to wake becomes instance; a later one leaves it unchanged.
        if (!instance) {
            instance = this;
        }

        // The lists must exist before Update calls GetAnimalCategory, so they are built here
        // rather than in the delayed Start.
        SetAnimalCategories();

        #region cloudmsg
        // Actibate Listeners
        GoogleCloudMessageService.instance.addEventListener(CLOUD_MESSAGE_SERVICE_REGISTRATION_FAILED, OnRegFailed);
        GoogleCloudMessageService.instance.addEventListener(CLOUD_MESSAGE_SERVICE_REGISTRATION_RECIVED, OnRegstred);
        GoogleCloudMessageService.instance.addEventListener(CLOUD_MESSAGE_LOADED, OnMessageLoaded);
        #endregion

        #region local notfs

        // Checking if we have a notf perv sent for today
        string theDate = DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day;
        
        // The key is year-month-day without zero padding, so it changes once per calendar day.
        // Once it is set to 1, no further reminder is scheduled that day, even across restarts.
        if (!PlayerPrefs.HasKey(theDate)){
            // Creating a new notf for tomorrow
            // Fill Local Notf messages
            FillLocalNotfMessages();
            
            // Only the hour is used, so minutes are ignored. At 9:45 the delay is 9 hours, and the
            // reminder fires near 18:45.
            int currTime = DateTime.Now.Hour;
            int hoursLeft;
            // Get the hours left to 6 o'clock in the evening
            if (currTime > 18){
                // After 18:00, for example at hour 20: 24 - (20 - 18) = 22 hours, which lands in
                // tomorrow's 18:00 hour.
                hoursLeft = (24 - (currTime - 18));
            }else if (currTime == 18){
                // During hour 18 this evening's 18:00 has passed, so the reminder goes to tomorrow's.
                hoursLeft = 24;
            }else{
                // Before 18:00, for example at hour 9: 18 - 9 = 9 hours.
                hoursLeft = (18 - currTime);
            }
            
            // The integer overload of Random.Range excludes the upper bound, so messageIndex is
            // always a valid index from 0 to Length - 1.
            int messageIndex = UnityEngine.Random.Range(0,localNotificationMessages.Length);
            // The delay is passed in seconds, so 22 hours becomes 22 * 3600 = 79200.
            ELANManager.SendNotification("We miss you", localNotificationMessages[messageIndex], hoursLeft * 3600);
            
            PlayerPrefs.SetInt(theDate,1);
            
        }
        #endregion

        // The buy button starts hidden. Update or PickAnimal shows it for an animal that is not
        // owned.
        buyAnimalButton.SetActive(false);
    }
    
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so these waits delay the rest of setup
    /// without blocking frames.
    /// </summary>
    IEnumerator Start() {

        // Wait for the Core initialize
        yield return new WaitForSeconds(0.1f);
        
        // One slot per area; LoadPlayerPrefs fills all three on the next call.
        s_animalPicked = new string[]{ string.Empty,string.Empty,string.Empty };
        
        LoadPlayerPrefs();

        // Overwrites each animal's ownership flag with what the purchase inventory reports.
        LoadAnimalPrefs();
        
        #region DEBUG
        // These lines run after LoadAnimalPrefs, so these four keys end at 1 whatever the
        // inventory reported.
        PlayerPrefs.SetInt("sheep", 1);
        PlayerPrefs.SetInt("elephant", 1);
        PlayerPrefs.SetInt("bear", 1);
        PlayerPrefs.SetInt("stegosaurus", 1);
        #endregion

        AndroidGoogleAnalytics.instance.StartTracking();

        InitializeInApp();

        InitializeGoogleAnalytics();
        
        #region rateus
        // With int arguments, Random.Range returns 0 to 99. The test below passes for 10 of those
        // 100 values, a 10% chance on each Start.
        float percentageChance = UnityEngine.Random.Range(0, 100);

        if (percentageChance < 10) {
            AndroidRateUsPopUp.Create("Rate Us", "If you enjoy using Animal Discovery, please take a moment to rate it. Thanks for your support!", "https://play.google.com/store/apps/details?id=com.dorsavel.animaldiscovery3d");

        }
        #endregion

        yield return new WaitForSeconds(0.1f);

        // The animal carousel is a copy of all_Animals and stays inactive until PickAnimal shows
        // it, or shows at once if PickAnimal came before it was built. g_animals is null until this
        // point, so startLooking is only set after the clone is assigned.
        GameObject clone = Instantiate(all_Animals, all_Animals.transform.position, all_Animals.transform.rotation) as GameObject;
        
        clone.SetActive(isPicking);
        
        g_animals = clone;

        startLooking = true;
    }

    /// <summary>
    /// Local Notfs
    /// </summary>
    private void FillLocalNotfMessages(){
        // The array holds exactly 29 entries, indices 0 to 28. Awake draws an index over the array
        // length, so a new message needs both a larger size and its own index.
        localNotificationMessages = new string[29];
        localNotificationMessages[0] = "I'm hungry! Please feed me";
        localNotificationMessages[1] = "I need to grow bigger. Let us complete more missions";
        localNotificationMessages[2] = "Your favorite animal misses you";
        localNotificationMessages[3] = "I need to have a bath";
        localNotificationMessages[4] = "Let us discover more animals";
        localNotificationMessages[5] = "Time to go for a walk";
        localNotificationMessages[6] = "I'm thirsty!";
        localNotificationMessages[7] = "I'm feeling bored :(";
        localNotificationMessages[8] = "Let us find and play mini-games";
        localNotificationMessages[9] = "Other animals are growing faster :(";
        localNotificationMessages[10] = "Psssssssssssst";
        localNotificationMessages[11] = "Let's have some fun!";
        localNotificationMessages[12] = "How was your day?";
        localNotificationMessages[13] = "Let us learn new facts";
        localNotificationMessages[14] = "Anybody there?";
        localNotificationMessages[15] = "I want to be the strongest animal!";
        localNotificationMessages[16] = "Don't you want to play with me?";
        localNotificationMessages[17] = "Waaaaaaaaaaater";
        localNotificationMessages[18] = "Let's have a snack";
        localNotificationMessages[19] = "Let's meet other animals";
        localNotificationMessages[20] = "I miss you!";
        localNotificationMessages[21] = "Time to go for an adventure!";
        localNotificationMessages[22] = "I feel scared! Let us go somewhere else :(";
        localNotificationMessages[23] = "Long time no see";
        localNotificationMessages[24] = "Let us add new animals to our group!";
        localNotificationMessages[25] = "Do you feel like running?";
        localNotificationMessages[26] = "I'm so glad for having you :)";
        localNotificationMessages[27] = "Let's eat!";
        localNotificationMessages[28] = "I want to learn about other animals";
    }


    #region animals
    //Animals
    public static string[] s_animalPicked = null;

    #endregion

#region ads

    public static GoogleMobileAdBanner banner1;
    public static MenuController instance;
    /// <summary>
    /// Set when the picker opens or the carousel moves, and cleared by Update after one refresh.
    /// Start also reads it to decide whether the new carousel begins visible.
    /// </summary>
    bool isPicking;
#endregion



    private static Dictionary<string, GoogleMobileAdBanner> _refisterdBanners;

    /// <summary>
    /// Escape quits. While startLooking is set, this spins the centred animal at 40 degrees per
    /// second around the up axis and stores its scene name every frame. The label and button
    /// refresh runs only while isPicking is set.
    /// </summary>
    void Update() {
        
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
        
        if (startLooking){
            // centeredObject stays null until UICenterOnChild has picked a child, so nothing is
            // read before then.
            if (g_animals.GetComponent<UICenterOnChild>().centeredObject != null && g_animals != null) {
                currentAnimalChosen = g_animals.GetComponent<UICenterOnChild>().centeredObject.gameObject;
                currentAnimalChosen.transform.Rotate(Vector3.up * Time.deltaTime * 40);
                
                s_sceneAnimalChosen = currentAnimalChosen.GetComponent<MainMenuAnimals>().s_animalScene;

                if (isPicking) {
                    CheckIfAnimalIsPurchased();

                    animalCategoryLabel.gameObject.SetActive(true);
                    animalCategoryLabel.text = GetAnimalCategory(currentAnimalChosen.name);

                    // GetInt returns 0 for a missing key, so an animal that was never flagged
                    // counts as not owned and gets the buy button.
                    if (PlayerPrefs.GetInt(currentAnimalChosen.name) == 0) {
                        print("buy AnimalButton.SetActive(true);");
                        buyAnimalButton.SetActive(true);
                        selectAnimalButton.SetActive(false);
                    } else {
                        buyAnimalButton.SetActive(false);
                        selectAnimalButton.SetActive(true);
                    }
                    // Cleared so the purchase check and label update run once per request rather
                    // than every frame.
                    isPicking = false;


                }
            }

            // Every frame, any active object named velociraptor is pinned to this local position,
            // whichever screen is open.
            if (GameObject.Find("velociraptor")) {
                GameObject.Find("velociraptor").transform.localPosition = new Vector3(44, 0.4077522f, 0);
            }
        }
	}

    void SelectAnimal() {
        // Refreshes the labels and s_animalPicked from the newly saved choice, then loads the
        // Forest scene whichever area was chosen.
        LoadPlayerPrefs();
        Application.LoadLevel("Forest");
    }

    public void BuyOrSelectAnimal () {
        // An unowned animal starts a store purchase whose product id is a fixed prefix plus the
        // object name. Its local flag becomes 1 only later, when CheckIfAnimalIsPurchased or
        // LoadAnimalPrefs sees the purchase. An owned animal is saved as its area's choice. Any
        // other scene name does nothing.
        if (s_sceneAnimalChosen == "Prehistoric") {
            if (PlayerPrefs.GetInt(currentAnimalChosen.name) == 0) {
                AndroidInAppPurchaseManager.instance.purchase("com.dorsavel.animaldiscovery3d." + currentAnimalChosen.name);
            }
            else {
                PlayerPrefs.SetString("Prehistoric", currentAnimalChosen.name);
                SelectAnimal();
            }


        }
        else if (s_sceneAnimalChosen == "Farm") {
            if (PlayerPrefs.GetInt(currentAnimalChosen.name) == 0) {
                AndroidInAppPurchaseManager.instance.purchase("com.dorsavel.animaldiscovery3d." + currentAnimalChosen.name);
            }
            else {
               
                PlayerPrefs.SetString("Farm", currentAnimalChosen.name);
                SelectAnimal();
            }
        }
        else if (s_sceneAnimalChosen == "Forest") {
            if (PlayerPrefs.GetInt(currentAnimalChosen.name) == 0) {
                AndroidInAppPurchaseManager.instance.purchase("com.dorsavel.animaldiscovery3d." + currentAnimalChosen.name);
            }
            else {

                PlayerPrefs.SetString("Forest", currentAnimalChosen.name);
                SelectAnimal();
            }
        }
    }

    void CheckIfAnimalIsPurchased() {
        // Only raises a flag to 1 and never clears one, so a purchase found here stays in
        // PlayerPrefs until LoadAnimalPrefs rewrites it.
        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased("com.dorsavel.animaldiscovery3d." + currentAnimalChosen.name)) {
            print("Product is Purchased");
            PlayerPrefs.SetInt(currentAnimalChosen.name, 1);
        }
    }


    public void Farm() {
        // The coroutine waits 0.11 s before loading, so the index set on the next line is in place
        // before the Loading scene starts.
        StartCoroutine(LoadTheScene());
        i_levelPicked = 0;
    }

    public void Forest() {
        StartCoroutine(LoadTheScene());
        i_levelPicked = 1;
    }

    public void Prehistoric() {
        StartCoroutine(LoadTheScene());
        i_levelPicked = 2;
    }

    IEnumerator LoadTheScene() {
        
        yield return new WaitForSeconds(0.11f);
        Application.LoadLevel("Loading");
    }

    void RemoveLanguageSettings() {
        // Flips b_LanguageSettings back after OpenLanguageSettings set it, then restores the main
        // menu objects. Each language method calls this after switching.
        b_LanguageSettings = !b_LanguageSettings;
        tutorialButton.SetActive(true);
        g_LeaderBoard.SetActive(true);
        pickAnimalButton.SetActive(true);
        g_ProfileButton.SetActive(true);
        g_LanguagePopUp.SetActive(false);
        g_LanguageButton.SetActive(true);
        g_Levels[0].SetActive(true);
        g_Levels[1].SetActive(true);
        g_Levels[2].SetActive(true);
    }

    /// <summary>
    /// This reads currentAnimalChosen.name, which Update sets only after the carousel has centred
    /// an object. The buttons are set here from the last known animal, if any, and the Update
    /// refresh then corrects them.
    /// </summary>
    public void PickAnimal() {
        print("PickAnimal");
        LoadPlayerPrefs();
        print("PickAnimal / is Picking true");
        isPicking = true;
        // With no previously centred animal, neither button changes here; Update sets them once
        // the carousel centres one.
        if (currentAnimalChosen != null && PlayerPrefs.GetInt(currentAnimalChosen.name) == 0) {
            buyAnimalButton.SetActive (true);
			selectAnimalButton.SetActive (false);
		}
		else if (currentAnimalChosen != null) {
            buyAnimalButton.SetActive (false);
			selectAnimalButton.SetActive (true);
		}

        closeButtonPickAnimal.SetActive(true);
        g_Right.SetActive (true);
        g_Left.SetActive(true);
        tutorialButton.SetActive(false);
        g_LeaderBoard.SetActive(false);
        g_ProfileButton.SetActive(false);
        g_LanguageButton.SetActive(false);
        
        if (g_animals != null){
            g_animals.SetActive (true);
        }
        
        pickAnimalButton.SetActive(false);
                
        g_Levels[0].SetActive(false);
        g_Levels[1].SetActive(false);
        g_Levels[2].SetActive(false);
        g_LanguagePopUp.SetActive(false);
    }

    public void ClosePickingAnimalScreen() {
        // Cleared so a pending refresh in Update cannot show the buy or select button again after
        // the screen closes.
        isPicking = false;
        selectAnimalButton.SetActive (false);
        animalCategoryLabel.gameObject.SetActive(false);
        closeButtonPickAnimal.SetActive(false);
		g_Right.SetActive (false);
        g_Left.SetActive(false);
        tutorialButton.SetActive(true);
        g_LeaderBoard.SetActive(true);
        buyAnimalButton.SetActive(false);
        g_ProfileButton.SetActive(true);
        g_LanguageButton.SetActive(true);
        g_animals.SetActive(false);
        pickAnimalButton.SetActive(true);
        
        g_Levels[0].SetActive(true);
        g_Levels[1].SetActive(true);
        g_Levels[2].SetActive(true);
    }

    public void ProfileButton() {
        // Each press flips the flag. The opening branch reloads prefs so the profile labels show
        // the current choices.
        b_ProfileButton = !b_ProfileButton;
        if (b_ProfileButton) {
            tutorialButton.SetActive(false);
            g_LeaderBoard.SetActive(false);
            LoadPlayerPrefs();
            g_LanguageButton.SetActive(false);
            g_Profile.SetActive(true);
            g_Levels[0].SetActive(false);
            g_Levels[1].SetActive(false);
            g_Levels[2].SetActive(false);
            pickAnimalButton.SetActive(false);
        } else {
            tutorialButton.SetActive(true);
            g_LeaderBoard.SetActive(true);
            g_LanguageButton.SetActive(true);
            g_Profile.SetActive(false);
            g_Levels[0].SetActive(true);
            g_Levels[1].SetActive(true);
            g_Levels[2].SetActive(true);
            pickAnimalButton.SetActive(true);
        }
    }

    public void OpenLanguageSettings() {
        // Each press flips the flag. Opening also hides the profile and, once it exists, the
        // carousel; the closing branch does not show the carousel again.
        b_LanguageSettings = !b_LanguageSettings;
        if (b_LanguageSettings) {
            tutorialButton.SetActive(false);
            g_LeaderBoard.SetActive(false);
            g_ProfileButton.SetActive(false);
            pickAnimalButton.SetActive(false);
            g_Profile.SetActive(false);
            g_LanguagePopUp.SetActive(true);
            if (g_animals != null){
                g_animals.SetActive (false);
            }
            g_Levels[0].SetActive(false);
            g_Levels[1].SetActive(false);
            g_Levels[2].SetActive(false);
        } else {
            tutorialButton.SetActive(true);
            g_LeaderBoard.SetActive(true);
            g_ProfileButton.SetActive(true);
            pickAnimalButton.SetActive(true);
            g_LanguagePopUp.SetActive(false);
            g_Levels[0].SetActive(true);
            g_Levels[1].SetActive(true);
            g_Levels[2].SetActive(true);
        }
    }

    public void Arabic() {
        // Each language button switches through Language.SwitchLanguage, then closes the popup and
        // restores the menu through RemoveLanguageSettings.
        Language.SwitchLanguage(LanguageCode.AR);
        RemoveLanguageSettings();
    }

    public void English() {
        Language.SwitchLanguage(LanguageCode.EN);
        RemoveLanguageSettings();
    }

    public void TraditionalChinese() {
        Language.SwitchLanguage(LanguageCode.CO);
        RemoveLanguageSettings();
    }

    public void SimplifiedChinese() {
        Language.SwitchLanguage(LanguageCode.CS);
        RemoveLanguageSettings();
    }

    public void Dutch() {
        Language.SwitchLanguage(LanguageCode.NL);
        RemoveLanguageSettings();
    }

    public void French() {
        Language.SwitchLanguage(LanguageCode.FR);
        RemoveLanguageSettings();
    }

    public void German() {
        Language.SwitchLanguage(LanguageCode.DE);
        RemoveLanguageSettings();
    }

    public void Indonesia() {
        Language.SwitchLanguage(LanguageCode.IN);
        RemoveLanguageSettings();
    }

    public void Italy() {
        Language.SwitchLanguage(LanguageCode.IT);
        RemoveLanguageSettings();
    }

    public void Japan() {
        Language.SwitchLanguage(LanguageCode.JA);
        RemoveLanguageSettings();
    }

    public void Portuguese() {
        Language.SwitchLanguage(LanguageCode.PT);
        RemoveLanguageSettings();
    }

    public void Russia() {
        Language.SwitchLanguage(LanguageCode.RU);
        RemoveLanguageSettings();
    }

    public void Spain() {
        Language.SwitchLanguage(LanguageCode.SN);
        RemoveLanguageSettings();
    }

    public string StringUpper(string input) {
		// Lowercases the whole string, then uppercases only the first character, so "tIGER"
		// becomes "Tiger". An empty string throws at input[0].
		input = input.ToLower ();
		string theOutput = input [0].ToString ().ToUpper ();
		input = theOutput + input.Substring (1);

        return input;
    }

    public void OpenTutorial() {
        // Loads the Tutorial scene at once, without the short delay that LoadTheScene adds.
        Application.LoadLevel("Tutorial");
    }
    /// <summary>
    /// Fix for the already bought animals appearing as unbuyable when we Reinstall the game
    /// </summary>
    private void LoadAnimalPrefs(){

        // Rewrites each listed animal's flag from the inventory: 1 if purchased, 0 otherwise. A
        // flag set locally is therefore cleared when the store does not report it. Keys and
        // product ids share the animal name, and an animal added to the game needs a block here
        // and a name in SetAnimalCategories.
        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.ankylosaurus"))
            PlayerPrefs.SetInt ("ankylosaurus", 1);
        else
            PlayerPrefs.SetInt ("ankylosaurus", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.apatosaurus"))
            PlayerPrefs.SetInt ("apatosaurus", 1);
        else
            PlayerPrefs.SetInt ("apatosaurus", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.bear"))
            PlayerPrefs.SetInt ("bear", 1);
        else
            PlayerPrefs.SetInt ("bear", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.horse"))
            PlayerPrefs.SetInt ("horse", 1);
        else
            PlayerPrefs.SetInt ("horse", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.boar"))
            PlayerPrefs.SetInt ("boar", 1);
        else
            PlayerPrefs.SetInt ("boar", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.carnotaurus"))
            PlayerPrefs.SetInt ("carnotaurus", 1);
        else
            PlayerPrefs.SetInt ("carnotaurus", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.cow"))
            PlayerPrefs.SetInt ("cow", 1);
        else
            PlayerPrefs.SetInt ("cow", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.elephant"))
            PlayerPrefs.SetInt ("elephant", 1);
        else
            PlayerPrefs.SetInt ("elephant", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.goat"))
            PlayerPrefs.SetInt ("goat", 1);
        else
            PlayerPrefs.SetInt ("goat", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.hippo"))
            PlayerPrefs.SetInt ("hippo", 1);
        else
            PlayerPrefs.SetInt ("hippo", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.lion"))
            PlayerPrefs.SetInt ("lion", 1);
        else
            PlayerPrefs.SetInt ("lion", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.parasaurolophus"))
            PlayerPrefs.SetInt ("parasaurolophus", 1);
        else
            PlayerPrefs.SetInt ("parasaurolophus", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.pig"))
            PlayerPrefs.SetInt ("pig", 1);
        else
            PlayerPrefs.SetInt ("pig", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.rabbit"))
            PlayerPrefs.SetInt ("rabbit", 1);
        else
            PlayerPrefs.SetInt ("rabbit", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.rhino"))
            PlayerPrefs.SetInt ("rhino", 1);
        else
            PlayerPrefs.SetInt ("rhino", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.sheep"))
            PlayerPrefs.SetInt ("sheep", 1);
        else
            PlayerPrefs.SetInt ("sheep", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.spinosaurus"))
            PlayerPrefs.SetInt ("spinosaurus", 1);
        else
            PlayerPrefs.SetInt ("spinosaurus", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.deer"))
            PlayerPrefs.SetInt ("deer", 1);
        else
            PlayerPrefs.SetInt ("deer", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.stegosaurus"))
            PlayerPrefs.SetInt ("stegosaurus", 1);
        else
            PlayerPrefs.SetInt ("stegosaurus", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.tiger"))
            PlayerPrefs.SetInt ("tiger", 1);
        else
            PlayerPrefs.SetInt ("tiger", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.tiranosaurus"))
            PlayerPrefs.SetInt ("tiranosaurus", 1);
        else
            PlayerPrefs.SetInt ("tiranosaurus", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.triceratops"))
            PlayerPrefs.SetInt ("triceratops", 1);
        else
            PlayerPrefs.SetInt ("triceratops", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.velociraptor"))
            PlayerPrefs.SetInt ("velociraptor", 1);
        else
            PlayerPrefs.SetInt ("velociraptor", 0);

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased ("com.dorsavel.animaldiscovery3d.wolf"))
            PlayerPrefs.SetInt ("wolf", 1);
        else
            PlayerPrefs.SetInt ("wolf", 0);
    }
    /// <summary>
    /// For Animal Category
    /// </summary>
    List<string> farmAnimalsList;
    List<string> forestAnimalsList;
    List<string> preHistoricAnimalsList;

    private string leaderBoardId = "com.dorsavel.animaldiscovery3d.leaderboard";

    /// <summary>
    /// Called from Awake. GetAnimalCategory looks up carousel object names in these lists, so
    /// entries must match those names exactly.
    /// </summary>
    private void SetAnimalCategories() {
        farmAnimalsList = new List<string>();
        forestAnimalsList = new List<string>();
        preHistoricAnimalsList = new List<string>();
        
        farmAnimalsList.Add("sheep");
        farmAnimalsList.Add("rabbit");
        farmAnimalsList.Add("pig");
        farmAnimalsList.Add("goat");
        farmAnimalsList.Add("cow");
        farmAnimalsList.Add("horse");
        
        forestAnimalsList.Add("wolf");
        forestAnimalsList.Add("tiger");
        forestAnimalsList.Add("deer");
        forestAnimalsList.Add("rhino");
        forestAnimalsList.Add("lion");
        forestAnimalsList.Add("hippo");
        forestAnimalsList.Add("elephant");
        forestAnimalsList.Add("boar");
        forestAnimalsList.Add("bear");
        
        preHistoricAnimalsList.Add("velociraptor");
        preHistoricAnimalsList.Add("triceratops");
        preHistoricAnimalsList.Add("tiranosaurus");
        preHistoricAnimalsList.Add("stegosaurus");
        preHistoricAnimalsList.Add("tegosaurus");
        preHistoricAnimalsList.Add("spinosaurus");
        preHistoricAnimalsList.Add("parasaurolophus");
        preHistoricAnimalsList.Add("apatosaurus");
        preHistoricAnimalsList.Add("carnotaurus");
        preHistoricAnimalsList.Add("ankylosaurus");
        preHistoricAnimalsList.Add("tyrannosaurus");
    }

    /// <summary>
    /// Checks farm, then forest, then prehistoric, and returns the first match: "lion" gives
    /// "Forest Animal". A name found in no list gives an empty label.
    /// </summary>
    private string GetAnimalCategory(string animalName) {
        if(farmAnimalsList.Contains(animalName)) {
            return "Farm Animal";
        } if(forestAnimalsList.Contains(animalName)) {
            return "Forest Animal";
        } if(preHistoricAnimalsList.Contains(animalName)) {
            return "Prehistoric Animal";
        }
        return string.Empty;
    }
}
