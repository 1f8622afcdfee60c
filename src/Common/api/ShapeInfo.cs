/*
 * Holds a shape's name and, for a shape inside a group, the group's name.
 */
namespace info.valdarix.Common.api
{
    /// <summary>
    /// シェイプ名と、グループ内のシェイプであればそのグループ名
    /// </summary>
    public class ShapeInfo
    {
        public string Name { get; set; }
        /// <summary>
        /// Stays null when the one-argument constructor is used.
        /// </summary>
        public string ParentName { get; set; }

        public ShapeInfo(string name)
        {
            this.Name = name;
        }

        public ShapeInfo(string name, string parentName)
        {
            this.Name = name;
            this.ParentName = parentName;
        }
    }
}
