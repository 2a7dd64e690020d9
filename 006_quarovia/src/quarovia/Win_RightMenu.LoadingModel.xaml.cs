/*
 * Holds data-only classes. LoadingModel describes one load request: an id, a list of files, a
 * path, a main type and a big-class name. It can also hold one nested request. DownClassShoucang
 * groups a worker thread, a success flag and a Uc_HardDecorate control.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using System.Threading;
using Cynenor.Base.Service;
using Cynenor.Base.Service.SM;
using Cynenor.Common;
using BririVik.Model;
using LorriVo.Product;
using LorriVo.RoomAttributs;
using LorriVo;
using Quarovia.Functions.Help;
using Quarovia.Model;
using Quarovia.UC_3_2DTo3D_2;
using System.IO;
using Cynenor.Base.UI.UC2.SM;
// using NRoom = LorriVo.Product.Materials.Room; // imports a type that no code here uses and no part holds
using Cynenor.CacheMannager;
using Quarovia.Service;
using System.Windows.Threading;
using Common.SYS;
using Quarovia.Compnents.CYNENOR_CAD;

namespace quarovia
{
    /// <summary>
    /// Win_RightMenu.xaml 的交互逻辑
    /// </summary>
    public partial class Win_RightMenu : Window
    {
        public class LoadingModel
        {
            public long LoadID;
            public List<FileInfo> LoadDT { get; set; }
            public String LoadPath { get; set; }
            public MainType mainType { get; set; }
            public String BigClass { get; set; }

            /// <summary>
            /// Holds a nested LoadingModel of the same type, so requests can link into a chain.
            /// </summary>
            public LoadingModel ChinderLoadModel { get; set; }
        }
    }

    public class DownClassShoucang
    {
        /// <summary>
        /// These are public fields with no accessors, so callers read and write them directly.
        /// </summary>
        public Thread DownThread;
        public bool success;
        public UC_Control.Uc_HardDecorate uc_HardDecorate;
    }
}
