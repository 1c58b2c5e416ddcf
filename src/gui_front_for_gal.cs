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
        // Big is 384 square and sets z to 500. Small is 48 square and sets z to 100.
        DefPanelWidth = 384;
        DefPanelHeight = 384;
        int _z = 500;
        Vector3 _thislocal_pos;
        float _zlocal_zzz;
        _thislocal_pos = transform.position;
        _zlocal_zzz = _thislocal_pos.z = _z;
        Vector3 _thislocal_pos0;
        transform.position = _thislocal_pos0 = _thislocal_pos;
    }
    
    public virtual void SetSmall()
    {
        DefPanelWidth = 48;
        DefPanelHeight = 48;
        int _z = 100;
        Vector3 _thislocal_pos;
        float _zlocal_zzz;
        _thislocal_pos = transform.position;
        _zlocal_zzz = _thislocal_pos.z = _z;
        Vector3 _thislocal_pos0;
        transform.position = _thislocal_pos0 = _thislocal_pos;
    }
    
    public virtual void SetType(int t)
    {
        type = t;
    }
    
    public virtual void SetPosition(int x, int y)
    {
        // SetPosition always puts z back to 100, which drops the z of 500 that SetBig gives.
        int _z = 100;
        Vector3 _thislocal_pos;
        float _zlocal_zzz;
        _thislocal_pos = transform.position;
        _zlocal_zzz = _thislocal_pos.z = _z;
        Vector3 _thislocal_pos0;
        transform.position = _thislocal_pos0 = _thislocal_pos;
        PanelX = x;
        PanelY = y;
    }
    
    public virtual bool isInYour(int x, int y)
    {
        // The box spans PanelX..PanelX+width and PanelY-height..PanelY, edges included. This is
        // the same bottom-origin y that OnGUI flips, so with PanelY=100 and the small size, y from
        // 52 to 100 counts as inside.
        return PanelX <= x && x <= PanelX + DefPanelWidth && PanelY - DefPanelHeight <= y && y <= PanelY;
    }
    
    public virtual void OnGUI()
    {
        if (scene_main.fStartCount <= 0 && Event.current.type == EventType.Repaint)
        {
            int _yyy;
            // This uses the current size, unlike gui_front, so the flip follows the switch between
            // small and large.
            _yyy = Screen.height - PanelY - DefPanelHeight;
            // The whole GUITexture texture is drawn, tinted with its color. This needs a
            // GUITexture component on the same object.
            Graphics.DrawTexture(new Rect((float)PanelX, (float)_yyy, (float)DefPanelWidth, (float)DefPanelHeight), ((GUITexture)GetComponent(typeof(GUITexture))).texture, new Rect((float)0, (float)0, (float)1, (float)1), 0, 0, 0, 0, ((GUITexture)GetComponent(typeof(GUITexture))).color, null);
        }
    }
    
    public virtual void OnMouseDown()
    {
    }
}
