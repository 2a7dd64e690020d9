using GarviMex;
using LorriVo._2DModel;
using System;
using System.Reflection;

namespace quarovia.ChildForm
{
    /// <summary>
    /// The 2D details window of the object selected in the plan: 011's Details, filled from the plan's DetailsModel
    /// (ShowThis) and handing the model back on 确定 and on each live change (DetailUpData). DetailsModel's fields carry the
    /// names of Details' fields. Details lists the section pictures under the program folder's sects folders when built.
    /// </summary>
    public class Win_Detail2D : Details
    {
        public delegate void DetailUp(DetailsModel model);
        public event DetailUp DetailUpData;

        private DetailsModel model = new DetailsModel();

        public Win_Detail2D() : base(AppDomain.CurrentDomain.BaseDirectory)
        {
            onupvalue += UpData;
            ShiShiXiuGai += UpData;
        }

        public void ShowThis(bool show, DetailsModel details)
        {
            if (!show || details == null)
            {
                HiddenThis();
                return;
            }
            model = details;
            Copy(model, this);
            switch (model.ShowType)
            {
                case 2: SetValue_Two(); break;
                case 3: SetValue_Three(); break;
                case 4: SetValue_Four(model.GroundTypes); break;
                case 5: SetValue_Five(); break;
                default: SetValue_One(); break;
            }
            Show();
        }

        public void HiddenThis()
        {
            Hide();
        }

        private void UpData()
        {
            Copy(this, model);
            DetailUpData?.Invoke(model);
        }

        /// <summary>each DetailsModel field from or to the Details field of the same name</summary>
        private static void Copy(object from, object to)
        {
            foreach (FieldInfo f in typeof(DetailsModel).GetFields())
            {
                FieldInfo d = typeof(Details).GetField(f.Name);
                if (d == null) continue;
                if (from is DetailsModel) d.SetValue(to, f.GetValue(from));
                else f.SetValue(to, d.GetValue(from));
            }
        }
    }
}
