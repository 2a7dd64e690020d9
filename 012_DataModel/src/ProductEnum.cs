/*
 * Processing kinds, with explicit values 0 through 3 stored as ints.
 */
using System;

namespace DataModel
{
	#region Enum

	/// <summary>
	/// 加工类型
	/// </summary>
	public enum ProductEnum
	{
		柜体 = 0,
        组件 = 1,
        部件 = 2,
        链接件 = 3,
	}

	#endregion
	
}
