/*
 * Draws one cell of a three-by-three panel sheet at a screen position during the repaint pass.
 * Awake loads the sheet named miserarenai from the Panel resources folder and sets a 128-pixel
 * square size. The panel starts off-screen at x -500 with type 0, so nothing shows until SetType
 * gives a positive cell and SetPosition places it.
 */
using UnityEngine;

[System.Serializable]
public class gui_front : MonoBehaviour
{
    public Texture aTexture;
    public int PanelX;
    public int PanelY;
    public int type;
    public int t_cnt;
    public int DefPanelHeight;
    public int DefPanelWidth;
    
    public gui_front()
    {
    }
    
    public virtual void Awake()
    {
        front_init("miserarenai");
        DefPanelWidth = 128;
        DefPanelHeight = 128;
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void front_init(string resname)
    {
        if (aTexture != null)        {
            Object.Destroy(aTexture);
        }
        aTexture = (Texture)Resources.Load("Panel/" + resname);
        // Re-initialising also hides the panel again, since type returns to 0.
        PanelX = -500;
        PanelY = 0;
        type = 0;
        t_cnt = 200;
    }
    
    public virtual void SetType(int t)
    {
        type = t;
    }
    
    public virtual void SetPosition(int x, int y)
    {
        Vector3 pos = transform.position;
        // Only depth changes on the transform; the drawn rect comes from PanelX and PanelY.
        pos.z = 100;
        transform.position = pos;
        PanelX = x;
        PanelY = y;
    }
    
    public virtual void OnGUI()
    {
        // Nothing is drawn while scene_main.iStartCount is positive or while type is 0 or less.
        if (scene_main.iStartCount <= 0 && Event.current.type == EventType.Repaint && type > 0)
        {
            if (aTexture == null)
            {
                return;
            }
            int top;
            // GUI y runs downward, so PanelY counts up from the bottom edge.
            top = Screen.height - PanelY - DefPanelHeight;
            // Counts down once per repaint and wraps back to 200 on reaching zero.
            t_cnt--;
            if (t_cnt <= 0)
            {
                t_cnt = 200;
            }
            // Example: type 5 gives index 4, so column 4 % 3 = 1 and row 4 / 3 = 1 (integer
            // division before scaling), and the source rect starts at (0.33, 0.33) with size 0.33.
            Graphics.DrawTexture(new Rect(PanelX, top, DefPanelWidth, DefPanelHeight), aTexture, new Rect((type - 1) % 3 * 0.33f, (type - 1) / 3 * 0.33f, 0.33f, 0.33f), 0, 0, 0, 0);
        }
    }
    
    public virtual void OnMouseDown()
    {
    }
}
