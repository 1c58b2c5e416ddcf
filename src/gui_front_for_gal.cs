/*
 * Draws the attached GUITexture's whole texture, tinted with its colour, as a panel that switches
 * between a 48-pixel thumbnail and a 384-pixel enlarged view. Awake starts it small. SetBig and
 * SetSmall change both the drawn size and the transform depth, and SetPosition places it. isInYour
 * hit-tests a point, treating PanelY as the top edge in bottom-up coordinates, which matches the
 * flip in OnGUI.
 */
using UnityEngine;

[System.Serializable]
public class gui_front_for_gal : MonoBehaviour
{
    public Texture aTexture;
    public int PanelX;
    public int PanelY;
    public int type;
    public int t_cnt;
    public int DefPanelHeight;
    public int DefPanelWidth;
    public int iNum;
    
    public gui_front_for_gal()
    {
    }
    
    public virtual void Awake()
    {
        SetSmall();
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void front_init(string resname)
    {
    }
    
    public virtual void SetBig()
    {
        DefPanelWidth = 384;
        DefPanelHeight = 384;
        Vector3 pos = transform.position;
        // Depth is 500 here against 100 when small; SetPosition resets it to 100, so call SetBig
        // after positioning.
        pos.z = 500;
        transform.position = pos;
    }
    
    public virtual void SetSmall()
    {
        DefPanelWidth = 48;
        DefPanelHeight = 48;
        Vector3 pos = transform.position;
        pos.z = 100;
        transform.position = pos;
    }
    
    public virtual void SetType(int t)
    {
        type = t;
    }
    
    public virtual void SetPosition(int x, int y)
    {
        Vector3 pos = transform.position;
        pos.z = 100;
        transform.position = pos;
        PanelX = x;
        PanelY = y;
    }
    
    public virtual bool isInYour(int x, int y)
    {
        // Example: a small panel at (10, 200) covers x 10 to 58 and y 152 to 200, edges included.
        return PanelX <= x && x <= PanelX + DefPanelWidth && PanelY - DefPanelHeight <= y && y <= PanelY;
    }
    
    public virtual void OnGUI()
    {
        if (scene_main.iStartCount <= 0 && Event.current.type == EventType.Repaint)
        {
            int top;
            // This uses the current size, so the flip follows the switch between small and large.
            top = Screen.height - PanelY - DefPanelHeight;
            // Requires a GUITexture on this object; the full texture (source rect 0 to 1) is drawn
            // tinted by its colour.
            Graphics.DrawTexture(new Rect(PanelX, top, DefPanelWidth, DefPanelHeight), ((GUITexture)GetComponent(typeof(GUITexture))).texture, new Rect(0, 0, 1, 1), 0, 0, 0, 0, ((GUITexture)GetComponent(typeof(GUITexture))).color, null);
        }
    }
    
    public virtual void OnMouseDown()
    {
    }
}
