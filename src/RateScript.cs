/*
 * Drives a star-rating panel: clicking a star fills that many star textures, and the rate button
 * closes the panel and opens a prefilled mail draft for 1 or 2 stars, or the store page otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel
{
    #region FIELDS

    public Texture emptyStar;
    public Texture fullStar;
    public GameObject starsRoot;

    private int currentStars = 1;
    private List<GameObject> stars;
    string rateUsURL;

    #endregion FIELDS

    void Start()
    {
        rateUsURL = "market://details?id=com.example.mypetrob";
        stars = new List<GameObject>();
        // Children are collected in hierarchy order, so Enable fills the first count children of
        // starsRoot.
        foreach (Transform t in starsRoot.transform)
        {
            stars.Add(t.gameObject);
        }

        currentStars = 1;
    }

    private void DisableAll() 
    {
        foreach (GameObject star in stars)
        {
            star.GetComponent<UITexture>().mainTexture = emptyStar;
        }
    }

    private void Enable(int count) 
    {
        DisableAll();
        for (int i = 0; i < count; i++)
        {
            stars[i].GetComponent<UITexture>().mainTexture = fullStar;
        }
    }

    #region CLICKS

    public void btnStarClicked(GameObject star)
    {
        SoundManager.Instance.PlayButtonSound();
        // The star's GameObject name must be its number: a star named "3" fills indices 0 to 2,
        // and a non-numeric name makes int.Parse throw FormatException.
        int starCount = int.Parse(star.gameObject.name);
        Enable(starCount);
        currentStars = starCount;
    }

    public void btnNotNow(GameObject obj)
    {
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
    }

    public void btnRate(GameObject obj)
    {
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();

        // currentStars starts at 1, so rating without picking a star takes the mail branch.
        if (currentStars <= 2)
        {
            SendEmail();
        }
        else
        {
            Application.OpenURL(rateUsURL);
        }
    }

    private void SendEmail()
    {
        string email = "support@studio.example";
        string subject = MyEscapeURL("Deficiencies in My Pet Rob");
        string body = MyEscapeURL("Hello! Following is what I think can improve the game My Pet Rob\n");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }

    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    #endregion CLICKS
}
