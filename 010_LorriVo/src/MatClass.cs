/*
 * A plain Id and Name pair with no logic, and both values start null.
 */
namespace LorriVo
{
    /// <summary>
    /// 材质库条目
    /// </summary>
    public class MatClass
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
