/*
 * Animates and draws a texture in immediate-mode GUI, either as a pressable button that shrinks
 * and grows back around its centre, or as an image sliding between two points. IsClicked is called
 * once per GUI frame and drives a press. A mouse-down from the button's handler shrinks the rect,
 * and a release on the button or anywhere on screen starts ZoomIn. Once the grow ends and a short
 * delay passes, IsClicked restores the rest rect and returns whether the release was on the
 * button. Move, ResetMove and MoveNumber run the slide, sharing currentPosition and isPlaying with
 * the zoom steps, and the constructor used decides which path is set up.
 */
using UnityEngine;

public class ButtonEffect
{
    /// <summary>
    /// originalPosition is the rest rect that Reset and the end of a press restore; currentPosition
    /// is the rect that the zoom and move steps change and that Draw paints.
    /// </summary>
    public Rect originalPosition;
    public Rect currentPosition;
    float zoomOutDistance;
    public float zoomOutSpeed;
    float zoomInDistance;
    public float zoomInSpeed;
    public bool isZoomIn;
    public bool isPlaying;
    public bool isZoomOut;
    public bool isButtonEffectCompleted;
    public bool isActive;
    public float delayAfterAnimation;
    float startTime;
    public Texture2D bg;
    bool startZoomIn;
    bool returnValue;
    bool isDown;
    MouseHandler mh;
    public MouseHandler mhScreen;

    float animationTime;
    float distance;
    public Vector2 from;
    public Vector2 to;
    float moveSpeed;
    Vector2 originalFrom;
    Vector2 originalTo;
    public bool isMovingCompleted;

    public bool isComplete;

    float tempTime;


    public ButtonEffect(Rect OriginalPosition)
    {
        currentPosition = originalPosition = OriginalPosition;
        isZoomIn = false;
        isZoomOut = false;
        isPlaying = false;
        isButtonEffectCompleted = false;
        isActive = false;
        startZoomIn = false;
        mh = new MouseHandler();
        mh.GuiLocation = OriginalPosition;
        mh.isActive = false;
        isDown = false;

        mhScreen = new MouseHandler();
        // This handler covers the whole screen, so a release away from the button still ends the
        // press and starts the grow-back.
        mhScreen.GuiLocation = new Rect(0, 0, Screen.width, Screen.height);
        mhScreen.isActive = true;

    }
    public ButtonEffect(Rect OriginalPosition, bool IsAvtive, float ZoomInDistance,float ZoomInSpeed, float ZoomOutDiatsnce, float ZoomOutSpeed, Texture2D bg)
    {
        currentPosition = originalPosition = OriginalPosition;
        isZoomIn = false;
        isZoomOut = false;
        isPlaying = false;
        isButtonEffectCompleted = false;
        isActive = false;
        startZoomIn = false;
        mh = new MouseHandler();
        mh.GuiLocation = OriginalPosition;
        mh.isActive = IsAvtive;
        // Distances are given for a 2048-pixel-wide screen and scaled to the current width; for
        // example, 40 on a 1024-wide screen becomes 20 pixels.
        zoomInDistance = ZoomInDistance * Screen.width/2048;
        zoomInSpeed = ZoomInSpeed;
        zoomOutDistance = ZoomOutDiatsnce * Screen.width/2048;
        zoomOutSpeed = ZoomOutSpeed;
        this.bg = bg;

        isDown = false;

        mhScreen = new MouseHandler();
        mhScreen.GuiLocation = new Rect(0, 0, Screen.width, Screen.height);
        mhScreen.isActive = true;


        // IsClicked waits this many seconds after the release before it reports the result.
        delayAfterAnimation = 0.1f;
 
    }
    /// <summary>
    /// Sets up only the move path; like the constructor below, it creates no MouseHandler.
    /// </summary>
    public ButtonEffect(Rect OriginalPosition, Vector2 From, Vector2 To, float MoveSpeed, Texture2D bg)
    {
        originalFrom = from = From;
        originalTo = to = To;
        distance = Vector2.Distance(from, to);
        moveSpeed = MoveSpeed;
        currentPosition =  OriginalPosition ;
        currentPosition.x = from.x;
        currentPosition.y = from.y;
        this.bg = bg;
        // Starting with isPlaying true lets the first Move call begin the slide without ResetMove.
        isPlaying = true;
        isMovingCompleted = false;
    }

    /// <summary>
    /// This constructor creates no MouseHandler, so IsClicked and IsActive need one of the first two
    /// constructors.
    /// </summary>
    public ButtonEffect(Rect OriginalPosition, Rect CurrentPosition, float ZoomOutDistance, float ZoomInSpeed, float ZoomOutSpeed)
    {
        originalPosition = OriginalPosition;
        currentPosition = CurrentPosition;
        zoomOutDistance = ZoomOutDistance;
 
        zoomOutSpeed = ZoomOutSpeed;
        isComplete = false;
        isZoomIn = false;
    }

    public float ZoomOutDistance
    {
        // Scaled against a 2048-pixel width, the same way as in the constructor.
        set { zoomOutDistance = Screen.width * value / 2048; }   
    }
    public float ZoomInDistance
    {
        set { zoomInDistance = Screen.width * value / 2048; }
    }

    public bool IsActive
    {
        get { return isActive; }
        set
        {
            mh.isActive = value;
            isActive = value;
        }
    }
    /// <summary>
    /// Clears the isActive field but leaves mh.isActive as it was; IsClicked clears startZoomIn
    /// itself before calling this.
    /// </summary>
    public void Reset()
    {
        isZoomIn = false;
        isZoomOut = false;
        isPlaying = false;
        isButtonEffectCompleted = false;
        isActive = false;
        currentPosition = originalPosition;
        isDown = false;

    }
    public void Draw()
    {
        GUI.DrawTexture(currentPosition, bg);
    }
    
    public void ZoomIn()
    {
        if (!isZoomIn)
        {
            // Each call widens the rect by zoomInSpeed scaled by timeScale and shifts x and y back
            // by half, so the centre stays put; for example, speed 4 adds 4 to the width and moves
            // x by -2.
            currentPosition.width += zoomInSpeed*Time.timeScale;
            currentPosition.height += zoomInSpeed * Time.timeScale;
            currentPosition.x -= zoomInSpeed*Time.timeScale * 0.5f;
            currentPosition.y -= zoomInSpeed * Time.timeScale * 0.5f;
            isPlaying = true;

            // Growth is measured against the rest width, so this stops once the rect is more than
            // zoomInDistance wider than originalPosition, and the cleared isPlaying tells
            // IsClicked it is done.
            if (currentPosition.width - originalPosition.width > zoomInDistance)
            {
                isZoomIn = true;
                isPlaying = false;

            }
        }
    }
    public void ZoomOut()
    {

        if (!isZoomOut)
        {
            // Mirrors ZoomIn and shrinks around the centre; IsClicked calls this only on the frame
            // of the press, so there it shrinks by one step.
            currentPosition.width -= zoomOutSpeed * Time.timeScale;
            currentPosition.height -= zoomOutSpeed * Time.timeScale;
            currentPosition.x += zoomOutSpeed * Time.timeScale * 0.5f;
            currentPosition.y += zoomOutSpeed * Time.timeScale * 0.5f;
            isPlaying = true;
            if (originalPosition.width - currentPosition.width > zoomOutDistance )
            {
                isZoomOut = true;
                isPlaying = false;

            }
        }
    }
    public void ZoomFromBegin()
    {
    }

    public bool IsClicked()
    {

        // isDown latches the press, so later frames with the button held do not shrink it again.
        if (mh.IsMouseDown(0) && !isDown)
        {
            isDown = true;
            ZoomOut();
        }
        else if (mh.IsMouseUp(0) && isDown && !startZoomIn)
        {
            // A release over the button starts the grow-back and stores a true result; this branch
            // is tested before the whole-screen one, which would also match.
            startZoomIn = true;
            returnValue = true;
            startTime = Time.time;
            isPlaying = true;
        }
        else if (mhScreen.IsMouseUp(0) && !startZoomIn && isDown)
        {
            // A release anywhere else after a press on the button still grows it back, but the
            // result is false.
            startZoomIn = true;
            returnValue = false;
            startTime = Time.time;
            isPlaying = true;
        }

        if(startZoomIn)
        {
            ZoomIn();
            if (!isPlaying)
            {
                // Snaps to the rest rect as soon as the grow ends, then keeps returning false
                // until delayAfterAnimation seconds have passed since the release.
                currentPosition = originalPosition;
                if(Mathf.Abs(startTime - Time.time) < delayAfterAnimation) return false;
                startZoomIn = false;
                // Reset clears isDown and both zoom flags so the next press starts fresh; the
                // stored result is returned on this one frame only.
                Reset();
                return returnValue;
            }
        }
        return false;
    }


    /// <summary>
    /// Rewinds the rect to the start point and restarts the slide; from is not touched here, since
    /// Move sets it back when a slide ends.
    /// </summary>
    public void ResetMove()
    {
        isPlaying = true;
        currentPosition.x = originalFrom.x;
        currentPosition.y = originalFrom.y;
        isMovingCompleted = false;
    }
    public void Move()
    {
        if (isPlaying)
        {
            // moveSpeed is in units per second because it is scaled by deltaTime.
            from = Vector2.MoveTowards(from, to, moveSpeed * Time.deltaTime);
            currentPosition.x = from.x;
            currentPosition.y = from.y;
            // Within 5 units the slide snaps: the rect lands exactly on to, and from returns to
            // originalFrom for the next run.
            if (Vector2.Distance(from, to) < 5)
            {
                from = originalFrom;
                currentPosition.x = to.x;
                currentPosition.y = to.y;
                isPlaying = false;
                isMovingCompleted = true;
               

            }
        }

    }
     /// <summary>
     /// Per-frame helper that advances the slide, then paints.
     /// </summary>
     public void MoveNumber()
    {
        Move();
        Draw();
    }
}
