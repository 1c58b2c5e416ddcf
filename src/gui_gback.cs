/*
 * Has only empty Update and mouse-down handlers, so attaching it adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class gui_gback : MonoBehaviour
{
    public gui_gback()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnMouseDown()
    {
    }
}
