/*
 * Moves a row of ListBox objects in response to mouse or touch drags, or leaves them to the
 * buttons when controlByButton is set. Start works out from the camera and the parent's scale the
 * half-canvas size, the spacing unit and the bounds, and exposes them through read-only
 * properties. Each frame Update raycasts the pointer to decide whether a drag began on the centre
 * collider, then passes the per-frame movement to every box. On release, setSlidingEffect gives
 * each box an inertial slide; with alignToCenter it also raises a flag for a later
 * alignToCenterSlide call, which shifts every box so the one nearest zero lands on it.
 * ChangeTransform separately swaps the shop skeleton and its info.
 */
using UnityEngine;
using System;
using Spine.Unity;
using UnityEngine.UI;

public class ListPositionCtrl : MonoBehaviour
{
  
    /// <summary>
    /// Each instance sets this in Awake, so whichever wakes last is the one other code reaches.
    /// </summary>
    public static ListPositionCtrl Instance;
    public enum Direction
    {
        VERTICAL,
        HORIZONTAL
    }

    /// <summary>
    /// When true, Update reads no pointer input and Start leaves the buttons visible; when false,
    /// Start hides every button.
    /// </summary>
    public bool controlByButton;
    /// <summary>
    /// Read by setSlidingEffect to choose between a shorter slide that is followed by centring and
    /// a longer free slide.
    /// </summary>
    public bool alignToCenter;

    [HideInInspector]
    public bool needToAlignToCenter;

    /// <summary>
    /// Depth given to ScreenToWorldPoint both for the canvas size in Start and for every pointer
    /// sample, so both are measured on the same plane.
    /// </summary>
    public float canvasDistance = 100;
    /// <summary>
    /// Splits the half-canvas size into the spacing unit: a half-width of 9 with a factor of 2
    /// gives a unit of 4.5.
    /// </summary>
    public float divideFactor = 2.0f;

    /// <summary>
    /// Base slide length in frames; it is halved for normal aligned slides and for centring, and
    /// doubled for fast free slides.
    /// </summary>
    public int slidingFrames = 35;

    [Range(0.0f, 1.0f)]
    public float slidingFactor = 0.2f;

    [Range(-1.0f, 1.0f)]
    public float angularity = 0.3f;

    public float scaleFactor = 0.32f;

    public ListBox[] listBoxes;
    public Button[] buttons;
    public Direction direction;


    private bool _isTouchingDevice;


    private Vector2 _canvasMaxPos_L;
  
    /// <summary>
    /// Read-only views of values that are set once in Start from the camera and the number of
    /// boxes.
    /// </summary>
    public Vector2 canvasMaxPos_L 
    {
        get
        {
            return _canvasMaxPos_L;
        }
        
    }
    private Vector2 _unitPos_L;
    public Vector2 unitPos_L 
    {
        get
        {
            return _unitPos_L;
        }
    }
    private Vector2 _lowerBoundPos_L;   
    public Vector2 lowerBoundPos_L
    {
        get
        {
            return _lowerBoundPos_L;
        }
    }
    private Vector2 _upperBoundPos_L;   
    public Vector2 upperBoundPos_L
    {
        get
        {
            return _upperBoundPos_L;
        }
    }

    private Vector2 _shiftBoundPos_L;   
    public Vector2 shiftBoundPos_L
    {
        get
        {
            return _shiftBoundPos_L;
        }
    }

    /// <summary>
    /// Pointer positions in this object's scaled units: the press point, the previous frame, the
    /// current frame and the difference between those two frames.
    /// </summary>
    private Vector3 _startInputPos_L;
    private Vector3 _lastInputPos_L;
    private Vector3 _currentInputPos_L;
    private Vector3 _deltaInputPos_L;
   
    /// <summary>
    /// Counts the frames a press has been held; isFastSliding treats a release before 15 frames as
    /// a possible flick.
    /// </summary>
    private int _numofSlideFrames;

    private RaycastHit hit;
    private Ray ray;
    public GameObject obj_Center;
    /// <summary>
    /// The raycast latches this: a hit on an obj_center tag sets it and a hit on not_center clears
    /// it, while a miss or any other tag keeps the last value.
    /// </summary>
    public bool flagMove;

    public int _idTransform;
    /// <summary>
    /// A plain accessor over the public _idTransform field.
    /// </summary>
    public int IDTransform
    {
        get
        {
            return _idTransform;
        }
        set
        {
            _idTransform = value;
        }
    }
    public Button btnBuy;
    public Button btnAcitved;
    public SkeletonGraphic skeleton;
    public Text txt_Name;
    public Text txt_level;
    public Text txt_power;
    public Text txt_price;
    private ConfigManager confiManager;
    private UIManager uiManager;
    /// <summary>
    /// Only the Windows editor and Android are matched; on any other platform _isTouchingDevice
    /// keeps its default of false, so mouse input is read.
    /// </summary>
    void Awake()
    {
        Instance = this;
        switch (Application.platform)
        {
            case RuntimePlatform.WindowsEditor:
                _isTouchingDevice = false;
                break;
            case RuntimePlatform.Android:
                _isTouchingDevice = true;
                break;
        }
     
      
    }
    
	void Start ()
    {      

        // The world-space size of the whole view at canvasDistance, measured from the bottom-left
        // screen corner to the top-right one.
        _canvasMaxPos_L = Camera.main.ScreenToWorldPoint(new Vector3(Camera.main.pixelWidth, Camera.main.pixelHeight, this.canvasDistance)) - Camera.main.ScreenToWorldPoint(new Vector3(0, 0, this.canvasDistance));
        // Halved and divided by the parent's world scale, which gives half the view in the
        // parent's local units.
        _canvasMaxPos_L = new Vector2(_canvasMaxPos_L.x / (2 * this.transform.parent.lossyScale.x), _canvasMaxPos_L.y / (2 * this.transform.parent.lossyScale.y));

        _unitPos_L = _canvasMaxPos_L / divideFactor; 

        // Integer division: with 5 boxes, 5/2 is 2, so the bounds become -3 and +3 units.
        _lowerBoundPos_L = _unitPos_L * (-1 * (listBoxes.Length / 2) - 1);
        _upperBoundPos_L = _unitPos_L * ((listBoxes.Length / 2) + 1);
        _shiftBoundPos_L = _unitPos_L * 0.3f;
     


        // With an even count both bounds move in by half a unit, so 4 boxes give -2.5 and +2.5
        // units instead of -3 and +3.
        if ((listBoxes.Length & 1) == 0)
        {   
            _lowerBoundPos_L = _lowerBoundPos_L + (_unitPos_L / 2);
            _upperBoundPos_L = _upperBoundPos_L - (_unitPos_L / 2);
        }
            
        // The centre collider is 100 wide and 30 shorter than one unit; raycast hits on it are
        // what set flagMove.
        obj_Center.GetComponent<BoxCollider>().size = new Vector3(100, _unitPos_L.y - 30, 0);
  
        if (!controlByButton)
        {
            foreach (Button button in buttons)
            {
                button.gameObject.SetActive(false);
            }
        }
        // These are cached here, so ChangeTransform must not run before Start.
        confiManager = ConfigManager.instance;
        uiManager = UIManager.instance;
    }

    public void ChangeTransform(int id)
    {
        // This only runs when IndexHero is 1. Id 1 puts the second skeleton back in its default
        // skin; ids above 1 reuse it with skin "ssj_" plus the id, so id 3 gives "ssj_3".
        if (confiManager.IndexHero == 1)
        {
            if(id == 0)
            {
                // Id 0 selects the first skeleton and leaves its skin unchanged.
                skeleton = uiManager.formShop.lstSkeletonHeroes[0];
            }
            else if(id == 1)
            {
                skeleton = uiManager.formShop.lstSkeletonHeroes[1];
                skeleton.Skeleton.SetSkin("default");
            }
            else if(id > 1)
            {
                skeleton = uiManager.formShop.lstSkeletonHeroes[1];
                skeleton.Skeleton.SetSkin("ssj_" + id);
            }
        }

        // This runs for every hero index and passes the id plus one, so id 0 is sent as 1.
        uiManager.formShop.SetInforTransform(id + 1);
        
    }

    /// <summary>
    /// Walks this object's direct children rather than listBoxes, so every child must carry a
    /// ListBox component.
    /// </summary>
    public void UpdateTransActive()
    {      
        foreach (Transform child in transform)
        {
            child.GetComponent<ListBox>().UpdateBox();           
        }  
    }

    void Update ()
    {
        // Pointer handling runs only in drag mode; in button mode Update does nothing.
        if (!controlByButton)
        {
            if (!_isTouchingDevice)
            {
                storeMousePosition();
            }
            else
            {       
                storeFingerPosition();
            }
        }
	}
    
    void storeMousePosition()
    { 
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject.tag == "obj_center")
            {
                flagMove = true;
            }
            else if (hit.collider.gameObject.tag == "not_center")
            {
                flagMove = false;
            }
        }
        if (Input.GetMouseButtonDown(0) && flagMove)
        {
            // On press, the start and last positions record the point in this object's scale, the
            // frame count restarts, and every box stops its current slide.
            _lastInputPos_L = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.canvasDistance));
            _lastInputPos_L = this.divideComponent(_lastInputPos_L, this.transform.lossyScale);
            _startInputPos_L = _lastInputPos_L;

            _numofSlideFrames = 0;

            foreach (ListBox listBox in listBoxes)
            {            
                listBox.keepSliding = false;
            }
        }
        else if (Input.GetMouseButton(0) && flagMove)
        {
            _currentInputPos_L = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.canvasDistance));
            _currentInputPos_L = this.divideComponent(_currentInputPos_L, this.transform.lossyScale);
            // The movement is measured from the previous frame, not from the press; every box
            // receives it, and the last value is kept as the throw used on release.
            _deltaInputPos_L = _currentInputPos_L - _lastInputPos_L;
            
            foreach (ListBox listBox in listBoxes)
            {
                listBox.updatePosition(_deltaInputPos_L);
            }

            _lastInputPos_L = _currentInputPos_L;
            _numofSlideFrames++;
        }
        else if (Input.GetMouseButtonUp(0) && flagMove)
        {
            // The release branch also requires flagMove, so releasing after the raycast has
            // cleared it starts no slide.
            setSlidingEffect();
        }
    }

    /// <summary>
    /// Works like storeMousePosition but uses only the first touch; when there is no touch it does
    /// nothing.
    /// </summary>
    void storeFingerPosition()
    {
        if (Input.touchCount > 0)
        {
            ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.tag == "obj_center")
                {
                    flagMove = true;
                }
                else if (hit.collider.gameObject.tag == "not_center")
                {
                    flagMove = false;
                }
            }
        }
        if (Input.touchCount == 0)
        {
            return;
        }
        if (Input.GetTouch(0).phase == TouchPhase.Began && flagMove)
        {
            _lastInputPos_L = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, this.canvasDistance));
            _lastInputPos_L = this.divideComponent(_lastInputPos_L, this.transform.lossyScale);
            _startInputPos_L = _lastInputPos_L;

            _numofSlideFrames = 0;

            foreach (ListBox listBox in listBoxes)
            {
                listBox.keepSliding = false;
            }

        }
        else if (Input.GetTouch(0).phase == TouchPhase.Moved && flagMove)
        {
            _currentInputPos_L = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, this.canvasDistance));
            _currentInputPos_L = this.divideComponent(_currentInputPos_L, this.transform.lossyScale);
            _deltaInputPos_L = _currentInputPos_L - _lastInputPos_L;

            foreach (ListBox listBox in listBoxes)
            {
                listBox.updatePosition(_deltaInputPos_L);
            }
    
            _lastInputPos_L = _currentInputPos_L;
            _numofSlideFrames++;
        }
        else if (Input.GetTouch(0).phase == TouchPhase.Ended && flagMove)
        {
            setSlidingEffect();
        }
    }

    void setSlidingEffect()
    {
        // The throw is the last frame's movement, not the total drag.
        Vector3 slidingDeltaPosition = _deltaInputPos_L;
     
        // A slide counts as fast only if the drag was both short in frames and long in total
        // distance.
        bool isFast = isFastSliding(_numofSlideFrames, _lastInputPos_L - _startInputPos_L);

        if (isFast)
        {
            // A flick throws five times the last frame's movement.
            slidingDeltaPosition = slidingDeltaPosition * 5;
        }
        if (alignToCenter)
        {
   
            foreach (ListBox listBox in listBoxes)
            {      
                // slidingFrames/2 uses integer division, so 35 gives a 17-frame slide normally and
                // 35 frames when fast.
                listBox.setSlidingDistance(slidingDeltaPosition, (isFast)? slidingFrames : slidingFrames / 2);
            }
            // Records that a centring pass is still due after this slide.
            needToAlignToCenter = true;
        }
        else
        {
            foreach (ListBox listBox in listBoxes)
            {
                // Without alignment, slides last longer: 35 frames normally and 70 when fast.
                listBox.setSlidingDistance(slidingDeltaPosition, (isFast) ? slidingFrames * 2 : slidingFrames);
            }
        }
    }

    /// <summary>
    /// Example: a canvasMaxPos_L.x of 9 gives a threshold of 6, so a 7-unit horizontal drag over 10
    /// frames is fast, while the same drag over 15 frames is not.
    /// </summary>
    bool isFastSliding(int frames, Vector3 distance)
    {      
        if (frames < 15)
        {
            switch (direction)
            {
                case Direction.HORIZONTAL:
                    if (Mathf.Abs(distance.x) > _canvasMaxPos_L.x * 2 / 3)
                    {
                        return true;
                    }
                    break;

                case Direction.VERTICAL:
                    if (Mathf.Abs(distance.y) > _canvasMaxPos_L.y * 2 / 3)
                    {
                        return true;
                    }
                    break;
            }

        }
        
        return false;
    }

   
    /// <summary>
    /// Every box receives the same offset, so the row shifts as one and the nearest box ends at
    /// zero, over half the slide frames.
    /// </summary>
    public void alignToCenterSlide()
    {
        Vector3 alignDeltaPosition = findDeltaPositionToCenter();

        foreach (ListBox listBox in listBoxes)
        {
            listBox.setSlidingDistance(alignDeltaPosition, slidingFrames / 2);
        }

        needToAlignToCenter = false;
    }
    
    /// <summary>
    /// Returns the negated position of the box nearest zero along the active axis: boxes at y 1.2
    /// and -0.8 give +0.8. The strict comparison keeps the first box when two are equally near.
    /// </summary>
    Vector3 findDeltaPositionToCenter()
    {
        Vector3 result = new Vector3(0, 0, 0);
        float minDistance = float.PositiveInfinity;
        float currentDistance;
       
        switch (direction)
        {
            case Direction.VERTICAL:
               
                foreach (ListBox listBox in listBoxes)
                {
                    currentDistance = -listBox.transform.localPosition.y;
                    if (Mathf.Abs(currentDistance) < Mathf.Abs(minDistance))
                    {
                        minDistance = currentDistance;
                    }
                }
                result = new Vector3(0, minDistance, 0);
        
                break;
            case Direction.HORIZONTAL:

                foreach (ListBox listBox in listBoxes)
                {
                    currentDistance = -listBox.transform.localPosition.x;
                    if (Mathf.Abs(currentDistance) < Mathf.Abs(minDistance))
                    {
                        minDistance = currentDistance;
                    }
                }
                result = new Vector3(minDistance, 0, 0);
               
                break;
        }

        return result;
    }

    /// <summary>
    /// Divides component by component, turning world pointer positions into this object's scale.
    /// </summary>
    Vector3 divideComponent(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
    }

    /// <summary>
    /// Calls unitMove(1, true) on every box; lastContent passes false instead, and ListBox.unitMove
    /// decides what each value means.
    /// </summary>
    public void nextContent()
    {
        foreach (ListBox listBox in listBoxes)
        {
            listBox.unitMove(1, true);
        }
    }

    public void lastContent()
    {
        foreach (ListBox listBox in listBoxes)
        {
            listBox.unitMove(1, false);
        }
    }
}
