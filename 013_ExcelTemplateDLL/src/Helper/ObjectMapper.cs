/*
 * Creates a new D and copies into it the value of every public property of s whose name matches a
 * public property of D. Properties of D with no match keep their default values.
 */
using System;
using System.Reflection;

namespace ExcelTemplateDLL.Helper
{
    public class ObjectMapper
    {
        /// <summary>
        /// 实体之间转换，遍历属性相同的自动赋值
        /// </summary>
        /// <typeparam name="D">目标实体</typeparam>
        /// <typeparam name="S">数据源实体</typeparam>
        /// <param name="s">数据源</param>
        /// <returns>目标实体</returns>
        public static D Mapper<D, S>(S s)
        {
            D d = Activator.CreateInstance<D>();
            try
            {
                // Uses the runtime type of s, so properties of a derived type are copied too; a
                // null s throws here.
                Type Stype = s.GetType();
                Type Dtype = typeof(D);

                PropertyInfo[] Sp = Stype.GetProperties();//获得类型的属性字段
                foreach (var sp in Sp)
                {
                    PropertyInfo[] Dp = Dtype.GetProperties();
                    foreach (var dp in Dp)
                    {
                        // Names match case-sensitively and types are not checked, so a same-named
                        // property of another type makes SetValue throw.
                        if (dp.Name == sp.Name)
                        {
                            dp.SetValue(d, sp.GetValue(s, null), null);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
           

            return d;
        }
    }
}
