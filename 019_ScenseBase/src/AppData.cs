/*
 * Shared enumerations for the scene editor: which house and room levels can be selected, what a
 * hit test struck, the transform operator and its axis, which part of an object a move drags,
 * object kinds, door and window occupancy of a wall, selection state, wall drawing style, mouse
 * button flags and mirror axis. They hold no logic; other code compares and casts these values.
 */
using System.Windows.Forms;

namespace ScenseBase
{
    public enum OP_STATE
    {
        OBJ_NO_EDIT_HOUSEROOM = 0,//不能选中房间和房子
        OBJ_EIDT_HOUSEROOM = 1,//能选中房间和房子，但是里面没有物体
        OBJ_HOUSE_ALL = 2,//能选中房子郑房间，可以选中里面的物体
    }

    public enum HIT_STATE
    {
        OBJ_UNHIT = 0,
        OBJ_HIT_POINT = 1,
        OBJ_HIT_LINE = 2,
        OBJ_HIT_BODY = 3,
        OBJ_HIT_ROOM = 4,
        OBJ_HIT_HOUSE = 5,

        OBJ_HIT_ArcPoint = 6,
        OBJ_HIT_ArcBody = 7,
    }

    /// <summary>
    /// Each transform comes as three values in a row: the free form first, then its X-only and
    /// Y-only variants (move 2–4, rotate 5–7, scale 8–10).
    /// </summary>
    public enum Operator_Type : byte
    {
        OP_SELECT = 1,

        OP_MOVE = 2,
        OP_MOVEX = 3,
        OP_MOVEY = 4,

        OP_ROTATE = 5,
        OP_ROTATEX = 6,
        OP_ROTATEY = 7,

        OP_SCALE = 8,
        OP_SCALEX = 9,
        OP_SCALEY = 10
    }

    public enum Operator_MoveRule : byte
    {
        MoveRuleBody = 0,
        MoveRuleStartPoint = 1,
        MoveRuleEndPoint = 2,
        MoveRuleNone = 3     // 不能移动
    }

    public enum Object_Type : int
    {
        /// <summary>
        /// OBJ_All is -1, below every concrete kind, so it can never coincide with OBJ_UNKNOW (0)
        /// or any real object type.
        /// </summary>
        OBJ_All = -1,
        OBJ_UNKNOW = 0,
        OBJ_WALL = 1,
        OBJ_ROOM = 2,
        OBJ_WINDOW = 3,
        OBJ_DOOR = 4,
        OBJ_BALCONY = 5,
        OBJ_GROUND = 6,
        OBJ_HOUSE = 7,//户型

        OBJ_TEXT = 8,       //矩形范围内的文字
        OBJ_TEXTLINE = 9,   //文字线，可用来标注附属物信息，如门窗信息
        OBJ_FURNITURE = 10,
        OBJ_GRID = 11,     //地格(地面只有一层地格，可以放置地格附属物）

        OBJ_SuspendedCeiling = 12,//吊顶
        OBJ_DecorativeRib = 13,//装饰线
        OBJ_Hold = 14,//空缺面
        OBJ_ComposeGroup = 15,//组件
        OBJ_Platform = 16,//平台
    }

    //墙体状态，描述有没有门窗
    public enum DOORWINDOW_STATE : byte
    {
        /// <summary>
        /// Bit 0x01 marks a window and bit 0x02 a door, so hasDOORhasWINDOW (0x03) is the two flags
        /// combined.
        /// </summary>
        noDOORnoWINDOW = 0x00,      //既没有放置门也没有放置窗
        noDOORhasWINDOW = 0x01,     //不能放置门，但是放置窗
        hasDOORnoWINDOW = 0x02,     //放置门但是不能放置窗
        hasDOORhasWINDOW = 0x03     //既放置门又可以放置窗
    }

    //对象所处的状态，是否被选择 
    public enum Object_STATE
    {
        OBJ_UNSELECTED = 0,  //没有被选择
        OBJ_SELECTED = 1     //被选择
    }

    //墙体的配置类型，默认是到墙的中间              //表示设计方式 目前仅用在墙上
    public enum HOUSE_STYLE : byte
    {
        HOUSE_SIMPLE = 0,     //简洁型设计，这种设计中,墙从两段的中间点开始绘制到中间点结束,若要计算户型面积,则按照墙的厚度的一半来计算户型的面积
        HOUSE_HOME = 1        //室内型设计，这种设计中,墙从两段的中间点开始，然后绘制到墙外边距的距离处，绘制到中间点结束,若要计算户型面积,则按照计算到中间点的面积来计算面积
    }

    public enum MOUSE_TYPE
    {
        MOUSE_None = 0,					// No button is pressed.
        /// <summary>
        /// These values equal the matching System.Windows.Forms.MouseButtons values (Left is
        /// 0x100000), so a MouseButtons value can be cast to MOUSE_TYPE directly.
        /// </summary>
        MOUSE_Left = 0x100000,			// The left mouse button.
        MOUSE_Right = 0x200000,			// The right mouse button.
        MOUSE_Middle = 0x400000,		    // The middle mouse button.
        MOUSE_XButton1 = 0x800000,		    // The first mouse X button.
        MOUSE_XButton2 = 0x1000000		    // The second mouse X button.
    }
    internal enum DO_TYPE : byte
    {
        DO_MOVE = 0x01
    }

    //模型数据类型
    public enum ObjType_Sort
    {
        /// <summary>
        /// Several members share a value: platform through decorativerib are all 0x03 and window
        /// through textline are all 0x08, so those members compare equal and the enum only tells
        /// apart four groups (0x01, 0x02, 0x03, 0x08).
        /// </summary>
        floor = 0x01,
        wall = 0x02,
        platform = 0x03,
        model = 0x03,
        composegroup = 0x03,
        ceilinghole = 0x03,
        suspendedceiling = 0x03,
        decorativerib = 0x03,
        window = 0x08,
        door = 0x08,
        balcony = 0x08,
        textline = 0x08   
    }

    //是否镜像
    public enum Mirror_Type : byte
    {
        Mirror_X = 0,
        Mirror_Y=1
    }
}
