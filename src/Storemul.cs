/*
 * Runs a car showroom in which two players take turns to browse a ring of ten cars, buy locked
 * ones with cash kept in PlayerPrefs, and each pick a car before the race scene loads. The shared
 * state is the current index i. next and previous step it with wraparound, refresh which car
 * models, stat panels and price tags are visible, and set the action button's sprite. Update eases
 * the camera toward the pose stored for i on every frame. Pressing the button goes through load,
 * which uses that sprite to choose between buy and selection, and selection must be reached twice,
 * once per player, before Play appears. Ownership flags, cash, the last owned car browsed and both
 * players' picks are all stored in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Storemul : MonoBehaviour
{
    /// <summary>
    /// Car models indexed by showroom slot. stats, Prices, p1, p2, p1child and p2child are indexed
    /// by the same slot, so each must be at least as long as this array, and the hard-coded wrap at
    /// 9 needs at least ten slots.
    /// </summary>
    public GameObject[] cars;
    /// <summary>
    /// Camera position per slot. Update reads carPositions[i] and CarEularAngle[i] every frame, so
    /// both arrays need an entry for every reachable i from 0 to 9.
    /// </summary>
    public Vector3[] carPositions;
    public Vector3[] CarEularAngle;
    public Transform Cam;
    /// <summary>
    /// Slot of the car currently in front of the camera. next and previous keep it in 0..9, and
    /// Start restores it from the "currentcar" key.
    /// </summary>
    int i;
    public GameObject PreviousCar, NextCar;
    /// <summary>
    /// The button's sprite also acts as state: Select means the shown car is owned and Purchase
    /// means it is not, and load branches on which of the two is set.
    /// </summary>
    public Button PlayerSelector;
    public Sprite Purchase;
    public Sprite Select;
    /// <summary>
    /// Price tag per slot, shown only for the current slot while that slot's ownership flag is
    /// still 0.
    /// </summary>
    public GameObject[] Prices;
    /// <summary>
    /// buy shows this when cash is short, hiding storeUI while it is up; Escape in Update or
    /// cloaseInapp swaps the two back.
    /// </summary>
    public GameObject InappDialog;
    public Text cash;
    public string player1name, player2name;
    public Text selectplayer1, selectplayer2;
    public GameObject Play;
    public GameObject storeUI;
    public AudioClip click;
    public GameObject music;
    /// <summary>
    /// Stat panel per slot; only the panel of the current slot is active after each visibility
    /// pass.
    /// </summary>
    public GameObject[] stats;
    /// <summary>
    /// Counts the presses that reached selection: 1 means player one has picked and 2 means player
    /// two has too. Higher values match no branch.
    /// </summary>
    public int selectionnumber;
    /// <summary>
    /// Per-slot name labels placed over the chosen car. The TextMesh on each entry and on its
    /// matching child entry both receive the player's name.
    /// </summary>
    public GameObject[] p1, p2, p1child, p2child;
    public GameObject LoadingScreen;
    // Use this for initialization
    private void Awake()
    {
        // Player names come from the "p1" and "p2" keys. Only the player-one prompt is shown here;
        // selection switches to the player-two prompt after the first pick.
        player1name = PlayerPrefs.GetString("p1");
        player2name = PlayerPrefs.GetString("p2");
        selectplayer1.gameObject.SetActive(true);
        selectplayer1.text = "select   " + player1name + "   car";
    }
    void Start()
    {
        // Creates the music object only when none tagged "music" exists, and DontDestroyOnLoad
        // keeps it alive across scene loads. Reopening this scene then adds no second copy, as
        // long as the spawned object carries that tag.
        if (GameObject.FindGameObjectsWithTag("music").Length == 0)
        {
            DontDestroyOnLoad(Instantiate(music, transform.position, Quaternion.identity));
        }

        // Reopens at the slot saved in "currentcar", falling back to slot 0 when the key has never
        // been written.
        i = PlayerPrefs.GetInt("currentcar", 0);
        for (int j = 0; j < cars.Length; j++)
        {
            // Keeps the current car and its two neighbours active. At i = 0 only slots 0 and 1
            // match, because j never equals -1.
            if (j == i || j == i + 1 || j == i - 1)
            {
                cars[j].SetActive(true);
            }
            else
            {
                cars[j].SetActive(false);
            }
            if (j == i)
            {
                stats[j].SetActive(true);
                // A price tag appears only for an unowned car in slots 1 to 9. Slot 0 has no case
                // here and always falls to the final branch, so its tag stays hidden. Ownership is
                // a PlayerPrefs int in which 1 means bought and the default 0 means locked.
                if (i == 1 && PlayerPrefs.GetInt("skyline", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 2 && PlayerPrefs.GetInt("stylish", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 3 && PlayerPrefs.GetInt("mustang", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 4 && PlayerPrefs.GetInt("limborghini", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 5 && PlayerPrefs.GetInt("dodge", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 6 && PlayerPrefs.GetInt("chiron", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 7 && PlayerPrefs.GetInt("bmw", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 8 && PlayerPrefs.GetInt("audi", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 9 && PlayerPrefs.GetInt("muscle", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else
                {
                    Prices[j].SetActive(false);
                }
            }
            else
            {
                stats[j].SetActive(false);
                Prices[j].SetActive(false);
            }
        }
        // The camera is placed at the pose one slot before i rather than at i, so Update glides it
        // to slot i over the first frames. For i = 0 it starts at slot 1's pose and glides back.
        if (i != 0)
        {
            Cam.position = carPositions[i - 1];
            Cam.eulerAngles = CarEularAngle[i - 1];
        }
        else
        {
            Cam.position = carPositions[1];
            Cam.eulerAngles = CarEularAngle[1];
        }

        // Sets the button sprite from the ownership flag without writing "currentcar". Slot 0's
        // flag defaults to 1, so that car counts as owned unless its key holds another value.
        if (i == 0)
        {
            if (PlayerPrefs.GetInt("gtr", 1) == 1)
            {
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 1)
        {
            if (PlayerPrefs.GetInt("skyline", 0) == 1)
            {
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 2)
        {
            if (PlayerPrefs.GetInt("stylish", 0) == 1)
            {
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 3)
        {

            if (PlayerPrefs.GetInt("mustang", 0) == 1)
            {
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 4)
        {

            if (PlayerPrefs.GetInt("limborghini", 0) == 1)
            {
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 5)
        {

            if (PlayerPrefs.GetInt("dodge", 0) == 1)
            {
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 6)
        {

            if (PlayerPrefs.GetInt("chiron", 0) == 1)
            {
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 7)
        {

            if (PlayerPrefs.GetInt("bmw", 0) == 1)
            {
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 8)
        {

            if (PlayerPrefs.GetInt("audi", 0) == 1)
            {
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 9)
        {

            if (PlayerPrefs.GetInt("muscle", 0) == 1)
            {
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
    }

    void Update()
    {
        // Escape first closes the purchase dialog if it is open, and only otherwise leaves for the
        // menu, so one press never does both.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
            if (InappDialog.activeInHierarchy)
            {
                storeUI.SetActive(true);
                InappDialog.SetActive(false);
            }
            else
            {
                backLevel();
            }
        }
        // Refreshed every frame from PlayerPrefs, so the label follows a purchase made in buy
        // without any extra call.
        cash.text = "$ " + PlayerPrefs.GetInt("cash").ToString();
        // Moves a fixed share of the remaining distance each frame. At 60 fps the factor is about
        // 3/60 = 0.05, so a 10-unit gap shrinks to 9.5 after one frame, and the camera slows as it
        // nears the pose.
        Cam.position = Vector3.Lerp(Cam.position, carPositions[i], Time.deltaTime * 3);
        // LerpAngle eases each axis the shorter way round, so going from 350 to 10 degrees turns
        // through 20 degrees rather than 340.
        Cam.eulerAngles = new Vector3
        (Mathf.LerpAngle(Cam.eulerAngles.x, CarEularAngle[i].x, Time.deltaTime * 3),
         Mathf.LerpAngle(Cam.eulerAngles.y, CarEularAngle[i].y, Time.deltaTime * 3),
         Mathf.LerpAngle(Cam.eulerAngles.z, CarEularAngle[i].z, Time.deltaTime * 3));

    }
    /// <summary>
    /// Steps to the next slot, wrapping from 9 to 0, then repeats Start's visibility and price-tag
    /// pass for the new slot.
    /// </summary>
    public void next()
    {

        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));

        if (i == 9)
        {
            i = 0;

        }
        else
        {
            i++;
        }
        // After a wrap from 9 to 0, slot 9 is not a neighbour of 0 under this test, so it is
        // switched off and only slots 0 and 1 stay visible.
        for (int j = 0; j < cars.Length; j++)
        {
            if (j == i || j == i + 1 || j == i - 1)
            {
                cars[j].SetActive(true);
            }
            else
            {
                cars[j].SetActive(false);
            }
            if (j == i)
            {
                stats[j].SetActive(true);
                if (i == 1 && PlayerPrefs.GetInt("skyline", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 2 && PlayerPrefs.GetInt("stylish", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 3 && PlayerPrefs.GetInt("mustang", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 4 && PlayerPrefs.GetInt("limborghini", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 5 && PlayerPrefs.GetInt("dodge", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 6 && PlayerPrefs.GetInt("chiron", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 7 && PlayerPrefs.GetInt("bmw", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 8 && PlayerPrefs.GetInt("audi", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 9 && PlayerPrefs.GetInt("muscle", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else
                {
                    Prices[j].SetActive(false);
                }
            }
            else
            {
                stats[j].SetActive(false);
                Prices[j].SetActive(false);
            }
        }
        // PreviousCar and NextCar are deactivated, and Invoke reactivates them through active one
        // second later, while Update is still easing the camera toward the new slot.
        PreviousCar.SetActive(false);
        NextCar.SetActive(false);
        Invoke("active", 1);
        // Unlike Start, each branch here saves the slot as "currentcar" when the car is owned. The
        // key therefore holds the last owned car browsed, and an unowned slot never replaces it.
        if (i == 0)
        {
            if (PlayerPrefs.GetInt("gtr", 1) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 1)
        {
            if (PlayerPrefs.GetInt("skyline", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 2)
        {
            if (PlayerPrefs.GetInt("stylish", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 3)
        {

            if (PlayerPrefs.GetInt("mustang", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 4)
        {

            if (PlayerPrefs.GetInt("limborghini", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 5)
        {

            if (PlayerPrefs.GetInt("dodge", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 6)
        {

            if (PlayerPrefs.GetInt("chiron", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 7)
        {

            if (PlayerPrefs.GetInt("bmw", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 8)
        {

            if (PlayerPrefs.GetInt("audi", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 9)
        {

            if (PlayerPrefs.GetInt("muscle", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
    }

    /// <summary>
    /// Mirror of next: steps back, wrapping from 0 to 9, and runs the same visibility, price-tag
    /// and sprite passes.
    /// </summary>
    public void previous()
    {

        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));


        if (i == 0)
        {
            i = 9;
        }
        else
        {
            i--;
        }
        for (int j = 0; j < cars.Length; j++)
        {
            if (j == i || j == i + 1 || j == i - 1)
            {
                cars[j].SetActive(true);
            }
            else
            {
                cars[j].SetActive(false);
            }
            if (j == i)
            {
                stats[j].SetActive(true);
                if (i == 1 && PlayerPrefs.GetInt("skyline", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 2 && PlayerPrefs.GetInt("stylish", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 3 && PlayerPrefs.GetInt("mustang", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 4 && PlayerPrefs.GetInt("limborghini", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 5 && PlayerPrefs.GetInt("dodge", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 6 && PlayerPrefs.GetInt("chiron", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 7 && PlayerPrefs.GetInt("bmw", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 8 && PlayerPrefs.GetInt("audi", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else if (i == 9 && PlayerPrefs.GetInt("muscle", 0) == 0)
                {
                    Prices[j].SetActive(true);
                }
                else
                {
                    Prices[j].SetActive(false);
                }
            }
            else
            {
                stats[j].SetActive(false);
                Prices[j].SetActive(false);
            }
        }
        PreviousCar.SetActive(false);
        NextCar.SetActive(false);
        Invoke("active", 1);
        // Same ownership branches as in next. Owned slots are saved to "currentcar", while unowned
        // ones only switch the sprite to Purchase.
        if (i == 0)
        {
            if (PlayerPrefs.GetInt("gtr", 1) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 1)
        {
            if (PlayerPrefs.GetInt("skyline", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 2)
        {
            if (PlayerPrefs.GetInt("stylish", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 3)
        {

            if (PlayerPrefs.GetInt("mustang", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 4)
        {

            if (PlayerPrefs.GetInt("limborghini", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 5)
        {

            if (PlayerPrefs.GetInt("dodge", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 6)
        {

            if (PlayerPrefs.GetInt("chiron", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 7)
        {

            if (PlayerPrefs.GetInt("bmw", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 8)
        {

            if (PlayerPrefs.GetInt("audi", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
        else if (i == 9)
        {

            if (PlayerPrefs.GetInt("muscle", 0) == 1)
            {
                PlayerPrefs.SetInt("currentcar", i);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                PlayerSelector.image.sprite = Purchase;
            }
        }
    }
    /// <summary>
    /// Returns the plain difference of its two arguments; for example budget(30000, 25000) gives
    /// 5000. It reads and writes no state.
    /// </summary>
    public int budget(int a, int c)
    {
        return a - c;
    }
    public void load()
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        // Compares against the Select sprite reference itself, so the test depends on the button
        // holding one of the two assigned sprite fields.
        if (PlayerSelector.image.sprite == Select)
        {
            selection();
        }
        else
        {
            buy();
        }
    }
    public void backLevel()
    {

        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        // Leaves for the scene named "menu". The click sound is started just before, with its
        // volume taken from the "sound" key.
        Application.LoadLevel("menu");
    }
    /// <summary>
    /// Target of the Invoke calls in next and previous; it only re-enables the two arrow objects.
    /// </summary>
    public void active()
    {
        PreviousCar.SetActive(true);
        NextCar.SetActive(true);
    }
    /// <summary>
    /// Charges the fixed price of slot i when the saved cash covers it. With 30000 cash on slot 1,
    /// priced 25000, the check passes, the flag becomes 1 and cash drops to 5000. Slot 0 has no
    /// branch, so a call there changes nothing.
    /// </summary>
    public void buy()
    {

        if (i == 1)
        {
            // The check uses >=, so cash exactly equal to the price is enough and leaves a balance
            // of 0.
            if (PlayerPrefs.GetInt("cash", 0) >= 25000)
            {
                PlayerPrefs.SetInt("skyline", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 25000);
                PlayerPrefs.SetInt("currentcar", i);
                Prices[i].SetActive(false);
                // After a purchase the sprite is Select, so the next press goes through load to
                // selection. Buying by itself does not record a player's pick.
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                // When cash is short, the store UI is hidden and the purchase dialog is shown.
                // Nothing is deducted and no flag changes.
                storeUI.SetActive(false);
                InappDialog.SetActive(true);
            }
        }
        else if (i == 2)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 48000)
            {
                PlayerPrefs.SetInt("stylish", 1);
                PlayerPrefs.SetInt("currentcar", i);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 48000);
                Prices[i].SetActive(false);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                storeUI.SetActive(false);
                InappDialog.SetActive(true);
            }
        }
        else if (i == 3)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 67000)
            {
                PlayerPrefs.SetInt("mustang", 1);
                PlayerPrefs.SetInt("currentcar", i);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 67000);
                Prices[i].SetActive(false);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                storeUI.SetActive(false);
                InappDialog.SetActive(true);
            }
        }
        else if (i == 4)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 86000)
            {
                PlayerPrefs.SetInt("limborghini", 1);
                PlayerPrefs.SetInt("currentcar", i);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 86000);
                Prices[i].SetActive(false);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                storeUI.SetActive(false);
                InappDialog.SetActive(true);
            }
        }
        else if (i == 5)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 110000)
            {
                PlayerPrefs.SetInt("dodge", 1);
                PlayerPrefs.SetInt("currentcar", i);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 110000);
                Prices[i].SetActive(false);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                storeUI.SetActive(false);
                InappDialog.SetActive(true);
            }
        }
        else if (i == 6)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 137000)
            {
                PlayerPrefs.SetInt("chiron", 1);
                PlayerPrefs.SetInt("currentcar", i);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 137000);
                Prices[i].SetActive(false);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                storeUI.SetActive(false);
                InappDialog.SetActive(true);
            }
        }
        else if (i == 7)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 175000)
            {
                PlayerPrefs.SetInt("bmw", 1);
                PlayerPrefs.SetInt("currentcar", i);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 175000);
                Prices[i].SetActive(false);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                storeUI.SetActive(false);
                InappDialog.SetActive(true);
            }
        }
        else if (i == 8)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 210000)
            {
                PlayerPrefs.SetInt("audi", 1);
                PlayerPrefs.SetInt("currentcar", i);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 210000);
                Prices[i].SetActive(false);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                storeUI.SetActive(false);
                InappDialog.SetActive(true);
            }
        }
        else if (i == 9)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 255000)
            {
                PlayerPrefs.SetInt("muscle", 1);
                PlayerPrefs.SetInt("currentcar", i);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 255000);
                Prices[i].SetActive(false);
                PlayerSelector.image.sprite = Select;
            }
            else
            {
                storeUI.SetActive(false);
                InappDialog.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Restores the store UI and hides the dialog, the same swap that Escape performs in Update.
    /// </summary>
    public void cloaseInapp()
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        storeUI.SetActive(true);
        InappDialog.SetActive(false);
    }
    /// <summary>
    /// Advances the two-step pick and saves whichever slot i is current at each press. Nothing
    /// stops both players from choosing the same slot; each player then has a separate label object
    /// on it.
    /// </summary>
    public void selection()
    {
        selectionnumber++;
        if (selectionnumber == 1)
        {
            selectplayer1.gameObject.SetActive(false);
            selectplayer2.gameObject.SetActive(true);
            selectplayer2.text = "select   " + player2name + "   car";
            // Shows and names player one's label over the chosen car, and saves the slot under
            // "p1car". The player-two prompt has already replaced the player-one prompt.
            p1[i].SetActive(true);
            p1[i].GetComponent<TextMesh>().text = player1name;
            p1child[i].GetComponent<TextMesh>().text = player1name;
            PlayerPrefs.SetInt("p1car", i);


        }
        else if (selectionnumber == 2)
        {
            selectplayer2.gameObject.SetActive(false);
            // Hiding the selector ends the picking flow, since the button that calls load is no
            // longer available. Play is shown instead.
            PlayerSelector.gameObject.SetActive(false);
            Play.SetActive(true);
            p2[i].SetActive(true);
            p2[i].GetComponent<TextMesh>().text = player2name;
            p2child[i].GetComponent<TextMesh>().text = player2name;
            PlayerPrefs.SetInt("p2car", i);
        }
    }
    /// <summary>
    /// Shows the loading overlay first, so it stays up while "level11" loads in the background
    /// through LoadSceneAsync.
    /// </summary>
    public void Playgame()
    {
        LoadingScreen.SetActive(true);
        SceneManager.LoadSceneAsync("level11");
    }
}
