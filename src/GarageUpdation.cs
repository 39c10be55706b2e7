/*
 * Runs the car-selection garage. Nine car objects in CarsArray are shown one at a time, and
 * whichever one is active is the only record of the current selection; every handler reads it back
 * through activeInHierarchy. leftButton and rightButton move that selection by one car, then set
 * the arrow, Go, lock and purchase buttons from the saved "carpurchasedN" flags, while car 0 has
 * no flag and is always drivable. The PurchaseNFunc handlers spend "coins" to set those flags or
 * switch to the not-enough-coins panel. goButton saves the selected index under "car" and moves on
 * to level selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class GarageUpdation : MonoBehaviour
{
    public AudioSource Asource;
    public AudioClip Aclip;
    /// <summary>
    /// Needs at least nine entries. Car i for i from 1 to 8 pairs with PurchaseButtons[i-1] and the
    /// PlayerPrefs key "carpurchased" followed by i, while car 0 has no purchase button or key.
    /// </summary>
    public GameObject[] CarsArray;
    public GameObject LeftButton;
    public GameObject RightButton;
    /// <summary>
    /// Needs at least eight entries. At most one is shown at a time: the one for the displayed car,
    /// and only while that car is unowned.
    /// </summary>
    public GameObject[] PurchaseButtons;
    /// <summary>
    /// Shown only when the displayed car is car 0 or an owned car, so goButton can only be pressed
    /// on a drivable car.
    /// </summary>
    public GameObject GoButton;
    /// <summary>
    /// Shown together with a purchase button and hidden whenever the displayed car is drivable.
    /// </summary>
    public GameObject LockImage;
    public GameObject NotEnoughPrice;
    /// <summary>
    /// Hidden both after a failed purchase and after goButton, so the garage gives way to whichever
    /// panel is shown next.
    /// </summary>
    public GameObject Garage;
    public GameObject LevelSelectionPanel;
    public Text CoinText;

    /// <summary>
    /// Resets the garage to car 0 every time this object is enabled. The left arrow is hidden
    /// because there is no lower car, Go is shown because car 0 needs no purchase, and every
    /// purchase button and the lock are cleared. The fixed loop bounds (1 to 8 and 0 to 7) throw
    /// IndexOutOfRangeException if either array is shorter.
    /// </summary>
    void OnEnable()
    {
        NotEnoughPrice.SetActive(false);
        CarsArray[0].SetActive(true);
        for (int i = 1; i <= 8; i++)
        {
            CarsArray[i].SetActive(false);
        }
        LeftButton.SetActive(false);
        RightButton.SetActive(true);
        GoButton.SetActive(true);
        LockImage.SetActive(false);
        for (int j = 0; j <= 7; j++)
        {
            PurchaseButtons[j].SetActive(false);
        }
    }


    /// <summary>
    /// Searches upward from car 1 for the active car and shows the one below it. The first match
    /// wins, which depends on at most one car being active. When car 0 is showing, no branch
    /// matches and only the click sound plays; the left arrow is hidden in that state anyway.
    /// </summary>
    public void leftButton()
    {
        Asource.PlayOneShot(Aclip);
        // Stepping down to car 0 hides all eight purchase buttons and the lock, and shows Go
        // without reading any flag, because car 0 is free.
        if (CarsArray[1].activeInHierarchy)
        {
            CarsArray[0].SetActive(true);
            CarsArray[1].SetActive(false);
            LeftButton.SetActive(false);
            RightButton.SetActive(true);
            GoButton.SetActive(true);
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);

            LockImage.SetActive(false);
        }
        else if (CarsArray[2].activeInHierarchy)
        {
            // Every branch below follows the same pattern: hide each purchase button except the
            // target car's, then let the ownership flag decide between Go and that button plus the
            // lock. For example, moving from car 3 to car 2 with "carpurchased2" at 0 hides Go and
            // shows PurchaseButtons[1] and the lock.
            CarsArray[1].SetActive(true);
            CarsArray[2].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            // The test is ">= 1", so any positive stored value counts as owned, and a missing key
            // reads as 0, which means locked.
            if (PlayerPrefs.GetInt("carpurchased1", 0) >= 1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[0].SetActive(false);
                LockImage.SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[0].SetActive(true);
                LockImage.SetActive(true);
            }

        }
        else if (CarsArray[3].activeInHierarchy)
        {
            // Target is car 2, so PurchaseButtons[1] is excluded from the hide list and is set by
            // the flag check instead.
            CarsArray[2].SetActive(true);
            CarsArray[3].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            if (PlayerPrefs.GetInt("carpurchased2", 0) >= 1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[1].SetActive(false);
                LockImage.SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[1].SetActive(true);
                LockImage.SetActive(true);
            }

        }
        else if (CarsArray[4].activeInHierarchy)
        {
            // Target is car 3; its button PurchaseButtons[2] is left for the "carpurchased3" check
            // below.
            CarsArray[3].SetActive(true);
            CarsArray[4].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            if (PlayerPrefs.GetInt("carpurchased3", 0) >= 1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[2].SetActive(false);
                LockImage.SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[2].SetActive(true);
                LockImage.SetActive(true);
            }

        }
        else if (CarsArray[5].activeInHierarchy)
        {
            // Target is car 4, paired with PurchaseButtons[3] and "carpurchased4".
            CarsArray[4].SetActive(true);
            CarsArray[5].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            if (PlayerPrefs.GetInt("carpurchased4", 0) >= 1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[3].SetActive(false);
                LockImage.SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[3].SetActive(true);
                LockImage.SetActive(true);
            }

        }
        else if (CarsArray[6].activeInHierarchy)
        {
            // Target is car 5, paired with PurchaseButtons[4] and "carpurchased5".
            CarsArray[5].SetActive(true);
            CarsArray[6].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            if (PlayerPrefs.GetInt("carpurchased5", 0) >= 1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[4].SetActive(false);
                LockImage.SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[4].SetActive(true);
                LockImage.SetActive(true);
            }

        }
        else if (CarsArray[7].activeInHierarchy)
        {
            // Target is car 6, paired with PurchaseButtons[5] and "carpurchased6".
            CarsArray[6].SetActive(true);
            CarsArray[7].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            if (PlayerPrefs.GetInt("carpurchased6", 0) >= 1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[5].SetActive(false);
                LockImage.SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[5].SetActive(true);
                LockImage.SetActive(true);
            }

        }
        else if (CarsArray[8].activeInHierarchy)
        {
            // Leaving car 8 shows the right arrow again, because rightButton hid it on reaching
            // the last car.
            CarsArray[7].SetActive(true);
            CarsArray[8].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            if (PlayerPrefs.GetInt("carpurchased7", 0) >= 1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[6].SetActive(false);
                LockImage.SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[6].SetActive(true);
                LockImage.SetActive(true);
            }

        }

    }

    /// <summary>
    /// Mirror of leftButton. It searches from car 0 to car 7 for the active car and shows the one
    /// above it. When car 8 is showing, no branch matches and only the click sound plays; the right
    /// arrow is hidden there.
    /// </summary>
    public void rightButton()
    {
        Asource.PlayOneShot(Aclip);
        if (CarsArray[0].activeInHierarchy)
        {
            // Leaving car 0 always shows the left arrow, because every car above index 0 has a
            // lower neighbour.
            CarsArray[1].SetActive(true);
            CarsArray[0].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            // From here on, each branch resolves the target car's ownership exactly as leftButton
            // does, using the flag key numbered after the target car's index.
            if (PlayerPrefs.GetInt("carpurchased1", 0) >= 1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[0].SetActive(false);
                LockImage.SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[0].SetActive(true);
                LockImage.SetActive(true);
            }
        }
        else if (CarsArray[1].activeInHierarchy)
        {
            // Target is car 2; PurchaseButtons[1] is left for the "carpurchased2" check below.
            CarsArray[2].SetActive(true);
            CarsArray[1].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            if (PlayerPrefs.GetInt("carpurchased2", 0) >= 1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[1].SetActive(false);
                LockImage.SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[1].SetActive(true);
                LockImage.SetActive(true);
            }
        }
        else if (CarsArray[2].activeInHierarchy)
        {
            // Target is car 3, paired with PurchaseButtons[2] and "carpurchased3".
            CarsArray[3].SetActive(true);
            CarsArray[2].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            if (PlayerPrefs.GetInt("carpurchased3", 0) >= 1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[2].SetActive(false);
                LockImage.SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[2].SetActive(true);
                LockImage.SetActive(true);
            }
        }
        else if (CarsArray[3].activeInHierarchy)
        {
            // Target is car 4, paired with PurchaseButtons[3] and "carpurchased4".
            CarsArray[4].SetActive(true);
            CarsArray[3].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            if (PlayerPrefs.GetInt("carpurchased4", 0) >= 1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[3].SetActive(false);
                LockImage.SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[3].SetActive(true);
                LockImage.SetActive(true);
            }
        }
        else if (CarsArray[4].activeInHierarchy)
        {
            // Target is car 5, paired with PurchaseButtons[4] and "carpurchased5".
            CarsArray[5].SetActive(true);
            CarsArray[4].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            if (PlayerPrefs.GetInt("carpurchased5", 0) >= 1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[4].SetActive(false);
                LockImage.SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[4].SetActive(true);
                LockImage.SetActive(true);
            }

        }
        else if (CarsArray[5].activeInHierarchy)
        {
            // Target is car 6, paired with PurchaseButtons[5] and "carpurchased6".
            CarsArray[6].SetActive(true);
            CarsArray[5].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            if (PlayerPrefs.GetInt("carpurchased6", 0) >= 1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[5].SetActive(false);
                LockImage.SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[5].SetActive(true);
                LockImage.SetActive(true);
            }

        }
        else if (CarsArray[6].activeInHierarchy)
        {
            // Target is car 7, paired with PurchaseButtons[6] and "carpurchased7".
            CarsArray[7].SetActive(true);
            CarsArray[6].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            if (PlayerPrefs.GetInt("carpurchased7", 0) >= 1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[6].SetActive(false);
                LockImage.SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[6].SetActive(true);
                LockImage.SetActive(true);
            }

        }
        else if (CarsArray[7].activeInHierarchy)
        {
            // Reaching car 8, the last entry, hides the right arrow and uses "carpurchased8" with
            // PurchaseButtons[7].
            CarsArray[8].SetActive(true);
            CarsArray[7].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(false);
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            if (PlayerPrefs.GetInt("carpurchased8", 0) >= 1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[7].SetActive(false);
                LockImage.SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[7].SetActive(true);
                LockImage.SetActive(true);
            }

        }


    }

    #region "PurchaseButtonsFunctions"
    /// <summary>
    /// Prices for cars 1 to 8 are 200, 400, 600, 800, 1000, 1500, 2000 and 2500 coins. Each handler
    /// checks the balance, re-reads it to subtract the price, and sets the car's flag to 1; for
    /// example, 450 coins buying car 1 leaves 250. On success the displayed car simply becomes
    /// drivable in place, and the selection does not move.
    /// </summary>
    public void Purchase1Func()
    {
        Asource.PlayOneShot(Aclip);
        if (PlayerPrefs.GetInt("coins", 0) >= 200)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) - 200);
            PlayerPrefs.SetInt("carpurchased1", 1);
            PurchaseButtons[0].SetActive(false);
            GoButton.SetActive(true);
            LockImage.SetActive(false);
        }
        else
        {
            // On failure the garage and all nine cars are hidden and the shortage panel is shown.
            // GameManagerMM.BackButton checks its notEnoughPricePanel and, when that panel is
            // active, re-shows its GaragePanel.
            Garage.SetActive(false);
            NotEnoughPrice.SetActive(true);
            for (int i = 0; i <= 8; i++)
            {
                CarsArray[i].SetActive(false);
            }
        }
    }
    public void Purchase2Func()
    {
        Asource.PlayOneShot(Aclip);
        if (PlayerPrefs.GetInt("coins", 0) >= 400)
        {
            // Example: 900 coins buying car 2 leaves 500, and GameManagerMM's coin label shows the
            // new value on its next LateUpdate.
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) - 400);
            PlayerPrefs.SetInt("carpurchased2", 1);
            PurchaseButtons[1].SetActive(false);
            GoButton.SetActive(true);
            LockImage.SetActive(false);
        }
        else
        {
            // With the cars hidden here, no car is active until something re-enables one, so
            // goButton and the arrows have no active car to find in the meantime.
            Garage.SetActive(false);
            NotEnoughPrice.SetActive(true);
            for (int i = 0; i <= 8; i++)
            {
                CarsArray[i].SetActive(false);
            }
        }
    }
    public void Purchase3Func()
    {
        Asource.PlayOneShot(Aclip);
        // A balance of exactly 600 is enough, because the comparison is ">=", and it leaves 0.
        if (PlayerPrefs.GetInt("coins", 0) >= 600)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) - 600);
            PlayerPrefs.SetInt("carpurchased3", 1);
            PurchaseButtons[2].SetActive(false);
            GoButton.SetActive(true);
            LockImage.SetActive(false);
        }
        else
        {
            Garage.SetActive(false);
            NotEnoughPrice.SetActive(true);
            for (int i = 0; i <= 8; i++)
            {
                CarsArray[i].SetActive(false);
            }
        }
    }
    public void Purchase4Func()
    {
        Asource.PlayOneShot(Aclip);
        // 800 coins for car 4; its button PurchaseButtons[3] is hidden once bought, so the arrow
        // handlers will show Go for it from now on.
        if (PlayerPrefs.GetInt("coins", 0) >= 800)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) - 800);
            PlayerPrefs.SetInt("carpurchased4", 1);
            PurchaseButtons[3].SetActive(false);
            GoButton.SetActive(true);
            LockImage.SetActive(false);
        }
        else
        {
            Garage.SetActive(false);
            NotEnoughPrice.SetActive(true);
            for (int i = 0; i <= 8; i++)
            {
                CarsArray[i].SetActive(false);
            }
        }
    }
    public void Purchase5Func()
    {
        Asource.PlayOneShot(Aclip);
        // 1000 coins for car 5; success also hides the lock image over the displayed car.
        if (PlayerPrefs.GetInt("coins", 0) >= 1000)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) - 1000);
            PlayerPrefs.SetInt("carpurchased5", 1);
            PurchaseButtons[4].SetActive(false);
            GoButton.SetActive(true);
            LockImage.SetActive(false);
        }
        else
        {
            Garage.SetActive(false);
            NotEnoughPrice.SetActive(true);
            for (int i = 0; i <= 8; i++)
            {
                CarsArray[i].SetActive(false);
            }
        }
    }
    public void Purchase6Func()
    {
        Asource.PlayOneShot(Aclip);
        // 1500 coins for car 6, stored under "carpurchased6".
        if (PlayerPrefs.GetInt("coins", 0) >= 1500)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) - 1500);
            PlayerPrefs.SetInt("carpurchased6", 1);
            PurchaseButtons[5].SetActive(false);
            GoButton.SetActive(true);
            LockImage.SetActive(false);
        }
        else
        {
            Garage.SetActive(false);
            NotEnoughPrice.SetActive(true);
            for (int i = 0; i <= 8; i++)
            {
                CarsArray[i].SetActive(false);
            }
        }
    }
    public void Purchase7Func()
    {
        Asource.PlayOneShot(Aclip);
        // 2000 coins for car 7, stored under "carpurchased7".
        if (PlayerPrefs.GetInt("coins", 0) >= 2000)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) - 2000);
            PlayerPrefs.SetInt("carpurchased7", 1);
            PurchaseButtons[6].SetActive(false);
            GoButton.SetActive(true);
            LockImage.SetActive(false);
        }
        else
        {
            Garage.SetActive(false);
            NotEnoughPrice.SetActive(true);
            for (int i = 0; i <= 8; i++)
            {
                CarsArray[i].SetActive(false);
            }
        }
    }
    public void Purchase8Func()
    {
        Asource.PlayOneShot(Aclip);
        // 2500 coins for car 8, the last and most expensive car, stored under "carpurchased8".
        if (PlayerPrefs.GetInt("coins", 0) >= 2500)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) - 2500);
            PlayerPrefs.SetInt("carpurchased8", 1);
            PurchaseButtons[7].SetActive(false);
            GoButton.SetActive(true);
            LockImage.SetActive(false);
        }
        else
        {
            Garage.SetActive(false);
            NotEnoughPrice.SetActive(true);
            for (int i = 0; i <= 8; i++)
            {
                CarsArray[i].SetActive(false);
            }
        }

    }
    #endregion



    /// <summary>
    /// Stores the index of the first active car under "car". If no car is active, for example after
    /// a failed purchase hid them all, no branch matches and "car" keeps its previous value.
    /// Ownership is not checked here; locked cars have Go hidden by the arrow handlers.
    /// </summary>
    public void goButton()
    {
        if (CarsArray[0].activeInHierarchy)
        {
            PlayerPrefs.SetInt("car", 0);
        }
        else if (CarsArray[1].activeInHierarchy)
        {
            PlayerPrefs.SetInt("car", 1);
        }
        else if (CarsArray[2].activeInHierarchy)
        {
            PlayerPrefs.SetInt("car", 2);
        }
        else if (CarsArray[3].activeInHierarchy)
        {
            PlayerPrefs.SetInt("car", 3);
        }
        else if (CarsArray[4].activeInHierarchy)
        {
            PlayerPrefs.SetInt("car", 4);
        }
        else if (CarsArray[5].activeInHierarchy)
        {
            PlayerPrefs.SetInt("car", 5);
        }
        else if (CarsArray[6].activeInHierarchy)
        {
            PlayerPrefs.SetInt("car", 6);
        }
        else if (CarsArray[7].activeInHierarchy)
        {
            PlayerPrefs.SetInt("car", 7);
        }
        else if (CarsArray[8].activeInHierarchy)
        {
            PlayerPrefs.SetInt("car", 8);
        }
    // The index has to be read before this point, because hiding the cars below makes every
    // activeInHierarchy check false.
    Asource.PlayOneShot(Aclip);
        Garage.SetActive(false);
        LevelSelectionPanel.SetActive(true);
        // All nine cars are hidden so none stays visible behind the level-selection panel.
        for (int i = 0; i <= 8; i++)
        {
            CarsArray[i].SetActive(false);
        }

    }







}
