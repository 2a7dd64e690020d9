/*
 * Declares three contracts. IDrawInterface takes mouse input (MOUSE_TYPE flags, integer
 * coordinates), key and drag-drop input, plus hooks around an operation and for deleting the
 * operated object. IObjColors supplies pens and brushes per drawing state. IObjectInterface covers
 * property editing and cloning to a DrawObject.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ScenseBase
{
    public interface IDrawInterface
    {
        void mousemove(MOUSE_TYPE mousetype, int x, int y);
        void mouseup(MOUSE_TYPE mousetype, int x, int y);
        void mousedown(MOUSE_TYPE mousetype, int x, int y);
        void OnkeyDown(int e);
        void OnDragDrop(Object sender, DragEventArgs e);
        void OnBeginOp();
        void OnFinshOp();

        void New_DeleteObj();//删除操作的物体
    }

    public interface IObjColors
    {
        Pen   GetObj_Pen();
        Pen   GetObj_Pen_IsSelect();
        Pen   GetObj_Pen_IsAdd();
        Pen   GetObj_Pen_HaveZSLine();//有直射线
        Pen GetObj_Pen_HaveLight();//有光带
        Brush GetObj_Brush();
        Brush GetObj_Brush_IsSelect();
    }

    //对象的操作接口
    public interface IObjectInterface
    {
        void onProperty();      //属性修改
        DrawObject clone();         //对象克隆
    }
}
