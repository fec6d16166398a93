using UnityEngine;
using UnityEngine.UI;

public class UISlider : MonoBehaviour {

    enum PointType {
        Bike,
        Level
    }

    int _index;
    Image _template;
    public Sprite[] pointSprites;
    public Image[] imgPoints;
    public int type;

	// Use this for initialization
    void Awake() {
        
    }

	void Start () {
        if (type == (int)PointType.Bike) {
            

        } else if (type == (int)PointType.Level) {
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Replaces imgPoints with count clones of the first image, which acts as the template and
    /// stays in place; a later call destroys the clones of the one before.
    /// </summary>
    public void SetPoints(int count) {
        if (_template == null) {
            _template = imgPoints[0];
        } else {
            foreach (Image old in imgPoints) Destroy(old.gameObject);
        }
        imgPoints = new Image[count];
        for (int i = 0; i < count; ++i) {
            Image img = Instantiate(_template);
            img.transform.parent = transform;
            // Points are 70 units apart around the template's x; with count 5 the offsets run from
            // -140 to +140.
            img.rectTransform.anchoredPosition3D = new Vector3(_template.rectTransform.anchoredPosition3D.x + (i - count / 2) * 70, _template.rectTransform.anchoredPosition3D.y, 0);
            img.rectTransform.localScale = Vector3.one;
            img.gameObject.SetActive(true);
            imgPoints[i] = img;
        }
        // Reapplies the stored index so the highlight survives a rebuild.
        SetIndex(_index);
    }

    public void SetIndex(int idx) {
        _index = idx;
        for (int i = 0; i < imgPoints.Length; ++i) {
            // pointSprites[0] marks the current point and pointSprites[1] the others.
            imgPoints[i].sprite = i == idx ? pointSprites[0] : pointSprites[1];
        }
    }
}
