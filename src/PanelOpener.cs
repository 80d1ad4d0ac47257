/*
 * Runs the church panel menu where picking a verse decides whether the gardener receives water or
 * fertilizer. Enabling the component builds one button per Text asset in
 * Resources/ChurchResources, one per group. A group button rebuilds the list from
 * Resources/<group>, and a verse button shows that verse's text. Selecting the verse plays a clip,
 * adds random bonus points, and closes the panel, passing the choice to JAGardener. Every screen
 * ends with a Back button, and clearContainer empties buttonContainer before each rebuild. While
 * enabled, the colliders under row1 are switched off so clicks do not reach those objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelOpener : MonoBehaviour
{
    /// <summary>
    /// Menu object shown and hidden by OpenPanel and both close methods.
    /// </summary>
    public GameObject Panel;

    public GameObject buttonPrefab;

    public GameObject row1;
    public GameObject row2;
    public GameObject row3;
    public GameObject row4;
    public GameObject row5;

    /// <summary>
    /// Parent of every generated button; cleared before each rebuild.
    /// </summary>
    public Transform buttonContainer;

    /// <summary>
    /// Holds "water" or "fertilizer" from verse selection until OnButtonClosePanel passes it to the
    /// gardener; reset to an empty string afterwards.
    /// </summary>
    public string plantOrSoil = "";
    /// <summary>
    /// True while this component is enabled; read through getPanelOpen.
    /// </summary>
    public bool po;

    public bool selectionMade;

    /// <summary>
    /// Must carry a JAGardener component, because both close methods call into it.
    /// </summary>
    public GameObject JAG;

    public GameObject ClickManager;
    private ClickManagerScript cms;

    /// <summary>
    /// Last random bonus added to the score.
    /// </summary>
    private int number;

    /// <summary>
    /// Toggles the panel and resets any earlier choice, so a reopened panel starts with no
    /// selection.
    /// </summary>
    public void OpenPanel()
    {
        if (Panel != null)
        {
            bool isActive = Panel.activeSelf;
            Panel.SetActive(!isActive);
            selectionMade = false;
            plantOrSoil = "";
        }
    }

    void Start()
    {
        // Looked up by name, which replaces any inspector assignment.
        ClickManager = GameObject.Find("ClickManager");
        cms = ClickManager.GetComponent<ClickManagerScript>();
    }

    /// <summary>
    /// OnEnable can run before Start, which works here because this method does not use cms.
    /// </summary>
    public void OnEnable()
    {
        clearContainer();
        Text[] thingsLoaded = Resources.LoadAll<Text>("ChurchResources");
        foreach (Text text in thingsLoaded)
        {
            GameObject tempButton = Instantiate(buttonPrefab);
            // Passing false keeps the prefab's local layout instead of its world position.
            tempButton.transform.SetParent(buttonContainer, false);
            tempButton.GetComponentInChildren<Text>().text = text.name;
            // Copies the name so the listener captures a plain string for its folder.
            string tempName = text.name;
            tempButton.GetComponent<Button>().onClick.AddListener(() => OnButtonClickGroup(tempName));  //string will hold name of resources folder
        }
        GameObject temp2 = Instantiate(buttonPrefab);
        temp2.transform.SetParent(buttonContainer, false);
        temp2.GetComponentInChildren<Text>().text = "Back";
        temp2.GetComponent<Button>().onClick.AddListener(() => OnButtonExitPanel());
        // Every child of row1 must have a Collider2D, or this loop throws.
        foreach (Transform plant in row1.transform)
        {
            plant.GetComponent<Collider2D>().enabled = false;
        }
        po = true;
    }

    /// <summary>
    /// Turns the row1 colliders back on when the panel object is disabled.
    /// </summary>
    public void OnDisable()
    {
        if (row1 != null)
            foreach (Transform plant in row1.transform)
            {
                plant.GetComponent<Collider2D>().enabled = true;
            }
        po = false;
        
    }

    /// <summary>
    /// name is a Resources folder. Each verse button captures both the verse name and the group, so
    /// its own Back button can return to this group.
    /// </summary>
    public void OnButtonClickGroup(string name)
    {
        clearContainer();
        Text[] thingsLoaded = Resources.LoadAll<Text>(name);
        
        foreach (Text text in thingsLoaded)
        {
            GameObject tempButton = Instantiate(buttonPrefab);
            
            tempButton.transform.SetParent(buttonContainer, false);
            tempButton.GetComponentInChildren<Text>().text = text.name;
            string tempName = text.name;
            tempButton.GetComponent<Button>().onClick.AddListener(() => OnButtonClickVerses(tempName, name));
        }
        GameObject temp2 = Instantiate(buttonPrefab);
        temp2.transform.SetParent(buttonContainer, false);
        temp2.GetComponentInChildren<Text>().text = "Back";
        // Back from a group returns to the group list.
        temp2.GetComponent<Button>().onClick.AddListener(() => OnButtonClickStart());
    }

    /// <summary>
    /// Rebuilds the same group list as OnEnable, without touching colliders or po.
    /// </summary>
    public void OnButtonClickStart()
    {
        clearContainer();
        Text[] thingsLoaded = Resources.LoadAll<Text>("ChurchResources");
        foreach (Text text in thingsLoaded)
        {
            GameObject tempButton = Instantiate(buttonPrefab);
            tempButton.transform.SetParent(buttonContainer, false);
            tempButton.GetComponentInChildren<Text>().text = text.name;
            string tempName = text.name;
            tempButton.GetComponent<Button>().onClick.AddListener(() => OnButtonClickGroup(tempName));  //string will hold name of resources folder
        }
        GameObject temp2 = Instantiate(buttonPrefab);
        temp2.transform.SetParent(buttonContainer, false);
        temp2.GetComponentInChildren<Text>().text = "Back";
        temp2.GetComponent<Button>().onClick.AddListener(() => OnButtonExitPanel());
    }

    /// <summary>
    /// Sends "noSelectionMade", which ends the gardener's wait at the church without showing an
    /// icon.
    /// </summary>
    public void OnButtonExitPanel()
    {
        clearContainer();
        bool isActive = Panel.activeSelf;

        selectionMade = false;
        plantOrSoil = "noSelectionMade";
        JAG.GetComponent<JAGardener>().setWaterOrSoil(plantOrSoil);
        JAG.GetComponent<JAGardener>().setPanelClosed(true);
        plantOrSoil = "";
        Panel.SetActive(!isActive);
    }

    /// <summary>
    /// Passes the current choice. If no verse matched, plantOrSoil is still the empty string
    /// OpenPanel set, and the gardener keeps waiting at the church.
    /// </summary>
    public void OnButtonClosePanel()
    {
        clearContainer();
        bool isActive = Panel.activeSelf;

        selectionMade = false;
        JAG.GetComponent<JAGardener>().setWaterOrSoil(plantOrSoil);
        JAG.GetComponent<JAGardener>().setPanelClosed(true);
        plantOrSoil = "";
        Panel.SetActive(!isActive);
    }

    /// <summary>
    /// Loads the Text at "&lt;group&gt;/&lt;name&gt;", e.g. group "G" and name "N" gives "G/N", and
    /// shows its content on a single button.
    /// </summary>
    public void OnButtonClickVerses(string name, string group) {
        clearContainer();
        Text text = Resources.Load<Text>(group + "/" + name);
        
        GameObject tempButton = Instantiate(buttonPrefab);
        tempButton.transform.SetParent(buttonContainer, false);
        tempButton.GetComponentInChildren<Text>().text = text.text;
        string tempName = text.name;
        tempButton.GetComponent<Button>().onClick.AddListener(() => OnButtonClickVerseSelect(tempName));

        GameObject temp = Instantiate(buttonPrefab);
        temp.transform.SetParent(buttonContainer, false);
        temp.GetComponentInChildren<Text>().text = "Back";
        temp.GetComponent<Button>().onClick.AddListener(() => OnButtonClickGroup(group));
    }

    public void OnButtonClickVerseSelect(string name)
    {
        // The float result is truncated by the cast, e.g. 17.8 becomes 17, so the bonus is
        // normally 1 to 29.
        number = (int)Random.Range(1f, 30f);
        int points = cms.getPoints();
        points = points + number;
        // Display names are compared exactly and case-sensitively. Each one maps to a clip name
        // and a water or fertilizer result. An unmatched name adds no points, because the total is
        // only saved inside setBibleVerse.
        if (name == "Hebrews 11 1")
        {
            setBibleVerse("Hebrews_11_1", "fertilizer", points);
        }
        else if (name == "Hebrews 11 2")
        {
            setBibleVerse("hebrews 11 2", "water", points);
        }
        else if (name == "Psalms 79 8")
        {
            setBibleVerse("psalms 79 8", "water", points);
        }
        else if (name == "psalms 80 3")
        {
            setBibleVerse("psalms 80 3", "fertilizer", points);
        }
        else if (name == "Psalms 80 14")
        {
            setBibleVerse("psalms 80 14", "fertilizer", points);
        }
        else if (name == "Psalms 82 3")
        {
            setBibleVerse("psalms 82 3", "water", points);
        }
        else if (name == "Psalms 82 4")
        {
            setBibleVerse("psalms 82 4", "water", points);
        }
        else if (name == "Psalms 82 8")
        {
            setBibleVerse("psalms 82 8", "fertilizer", points);
        }
        else if (name == "Psalms 85 4")
        {
            setBibleVerse("psalms 85 4", "water", points);
        }
        else if (name == "Psalms 85 7")
        {
            setBibleVerse("psalms 85 7", "fertilizer", points);
        }
        else if (name == "Psalms 85 8")
        {
            setBibleVerse("psalms 85 8", "water", points);
        }
        else if (name == "Psalms 86 1")
        {
            setBibleVerse("psalms 86 1", "water", points);
        }
        else if (name == "Psalms 86 2")
        {
            setBibleVerse("psalms 86 2", "fertilizer", points);
        }
        else if (name == "Psalms 86 4")
        {
            setBibleVerse("psalms 86 4", "fertilizer", points);
        }
        else if (name == "Psalms 86 6")
        {
            setBibleVerse("psalms 86 6", "water", points);
        }
        else if (name == "Psalms 86 7")
        {
            setBibleVerse("psalms 86 7", "fertilizer", points);
        }
        else if (name == "Psalms 86 11")
        {
            setBibleVerse("psalms 86 11", "water", points);
        }
        else if (name == "Psalms 86 12")
        {
            setBibleVerse("psalms 86 12", "fertilizer", points);
        }
        else if (name == "Psalms 86 16")
        {
            setBibleVerse("psalms 86 16", "water", points);
        }
        else if (name == "Psalms 86 17")
        {
            setBibleVerse("psalms 86 17", "water", points);
        }
        else if (name == "Psalms 89 50")
        {
            setBibleVerse("psalms 89 50", "fertilizer", points);
        }
        else if (name == "Psalms 89 52")
        {
            setBibleVerse("psalms 89 52", "fertilizer", points);
        }
        else if (name == "Hebrews 11 3") {
            setBibleVerse("hebrews 11 3", "water", points);
        }
        else if (name == "Hebrews 11 4") {
            setBibleVerse("hebrews 11 4", "fertilizer", points);
        }
        else if (name == "Hebrews 11 5") {
            setBibleVerse("hebrews 11 5", "water", points);
        }
        else if (name == "Hebrews 11 6") {
            setBibleVerse("hebrews 11 6", "fertilizer", points);
        }
        else if (name == "Hebrews 11 7") {
            setBibleVerse("hebrews 11 7", "water", points);
        }
        else if (name == "Hebrews 11 8") {
            setBibleVerse("hebrews 11 8", "fertilizer", points);
        }
        else if (name == "Hebrews 11 9") {
            setBibleVerse("hebrews 11 9", "water", points);
        }
        else if (name == "Hebrews 11 10") {
            setBibleVerse("hebrews 11 10", "fertilizer", points);
        }
        else if (name == "Hebrews 11 11") {
            setBibleVerse("hebrews 11 11", "water", points);
        }
        else if (name == "Hebrews 11 12") {
            setBibleVerse("hebrews 11 12", "fertilizer", points);
        }
        else if (name == "Hebrews 11 13") {
            setBibleVerse("hebrews 11 13", "water", points);
        }
        else if (name == "Hebrews 11 14") {
            setBibleVerse("hebrews 11 14", "fertilizer", points);
        }
        else if (name == "Hebrews 11 15") {
            setBibleVerse("hebrews 11 15", "water", points);
        }
        else if (name == "Hebrews 11 16") {
            setBibleVerse("hebrews 11 16", "fertilizer", points);
        }
        else if (name == "Hebrews 11 17") {
            setBibleVerse("hebrews 11 17", "water", points);
        }
        else if (name == "Hebrews 11 18") {
            setBibleVerse("hebrews 11 18", "fertilizer", points);
        }
        else if (name == "Hebrews 11 19") {
            setBibleVerse("hebrews 11 19", "water", points);
        }
        else if (name == "Hebrews 11 20") {
            setBibleVerse("hebrews 11 20", "fertilizer", points);
        }
        else if (name == "Hebrews 11 21") {
            setBibleVerse("hebrews 11 21", "water", points);
        }
        else if (name == "Hebrews 11 22") {
            setBibleVerse("hebrews 11 22", "fertilizer", points);
        }
        else if (name == "Psalms 88") {
            setBibleVerse("psalms 88", "water", points);
        }
        else if (name == "Psalms 90 12") {
            setBibleVerse("psalms 90 12", "fertilizer", points);
        }
        else if (name == "Psalms 90 15") {
            setBibleVerse("psalms 90 15", "water", points);
        }
        else if (name == "Psalms 90 16") {
            setBibleVerse("psalms 90 16", "fertilizer", points);
        }
        else if (name == "Psalms 90 17") {
            setBibleVerse("psalms 90 17", "water", points);
        }
        else if (name == "Psalms 102 1") {
            setBibleVerse("psalms 102 1", "fertilizer", points);
        }
        else if (name == "Psalms 102 2") {
            setBibleVerse("psalms 102 2", "water", points);
        }
        else if (name == "Psalms 103 1") {
            setBibleVerse("psalms 103 1", "fertilizer", points);
        }
        else if (name == "Psalms 103 2") {
            setBibleVerse("psalms 103 2", "water", points);
        }
        else if (name == "Psalms 103 3") {
            setBibleVerse("psalms 103 3", "fertilizer", points);
        }
        else if (name == "Psalms 103 4") {
            setBibleVerse("psalms 103 4", "water", points);
        }
        else if (name == "Psalms 103 5") {
            setBibleVerse("psalms 103 5", "fertilizer", points);
        }
        else if (name == "Psalms 90 14") {
            setBibleVerse("psalms 90 14", "water", points);
        }
        // Runs whether or not a verse matched, so the panel always closes after a selection.
        OnButtonClosePanel();
    }

    /// <summary>
    /// Stores the choice and plays the clip named bv through CameraSoundScript on the main camera.
    /// It then writes the already-summed total back as the new score.
    /// </summary>
    public void setBibleVerse(string bv, string wOrf, int num)
    {
        plantOrSoil = wOrf;
        selectionMade = true;
        Camera.main.GetComponent<CameraSoundScript>().PlayClip(bv);
        cms.setPoints(num);
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the old buttons still exist until then.
    /// </summary>
    public void clearContainer()
    {
        foreach (Transform child in buttonContainer)
        {
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Returns the current choice, or an empty string when there is none.
    /// </summary>
    public string GetPlantOrSoil()
    {
        if (plantOrSoil != "")
        {
            return plantOrSoil;
        }
        return "";
    }

    public bool getSelectionMade()
    {
        return selectionMade;
    }

    public bool getPanelOpen()
    {
        return po;
    }
}
