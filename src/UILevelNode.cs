/*
 * Makes one level button: Awake derives its level number from the parent's group and nodeIndex,
 * shows that level's record and hooks the click, and Start dims and disables it when the level is
 * beyond LevelCount.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILevelNode : MonoBehaviour {
    const string ID_LMS_NEXT_LEVEL = "LevelCount";

    public int nodeIndex;
    public Text textRecord;
    public Text textLevel;

    public int levelId { get; set; }
    CanvasGroup _canvasGroup;

	// Use this for initialization
	void Awake () {
        _canvasGroup  = GetComponent<CanvasGroup>();

        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(OnClickPlay);

        UIHorizontalScrollItem parent = GetComponentInParent<UIHorizontalScrollItem>();
        // Example: group 1 and nodeIndex 3 give level 13.
        levelId = parent.group * 10 + nodeIndex;
        textLevel.text = levelId.ToString();
        textRecord.text = GameManager.instance.GetLevelRecordString(levelId);
    }

    void Start() {
        int nextLevel = PlayerPrefs.HasKey(ID_LMS_NEXT_LEVEL) ? PlayerPrefs.GetInt(ID_LMS_NEXT_LEVEL) : 1;
        // A stored 0 is treated as 1 so level 1 is usable; example: LevelCount 4 leaves levels 1
        // to 4 usable and dims level 5 at alpha 0.3.
        if (nextLevel == 0) {
            nextLevel = 1;
        }

        if (levelId > nextLevel) {
            _canvasGroup.alpha = 0.3f;
            _canvasGroup.interactable = false;
        }
        else {
            _canvasGroup.alpha = 1.0f;
            _canvasGroup.interactable = true;
        }
    }

	// Update is called once per frame
	void Update () {
	}

    public void OnClickPlay() {
        // ToLevel is what CarToPoint, CarState and FinishPoint later read as the level to play.
        PlayerPrefs.SetInt("ToLevel", levelId);
        Application.LoadLevel(3);
        LorroFenAdManager.Instance.HideBanner();
    }
}
