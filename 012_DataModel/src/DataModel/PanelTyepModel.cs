/*
 * Plain holder for one panel type's settings: a price type, a type code, cabinet and factor flags,
 * a CRM type and flow, and an integer type id. Each value sits in a private field behind a get/set
 * property with no checks.
 */
using System.Xml.Serialization;

namespace DataModel.DataModel
{
   public class PanelTyepModel
   {
       private string PPriceType;
       public string PriceType
       {
           get { return PPriceType; }
           set { PPriceType = value; }
       }

       private string cType;
       public string CType
       {
           get { return cType; }
           set { cType = value; }
       }

       /// <summary>
       /// Kept as text, not a bool, so any string is accepted and callers must agree on its values;
       /// the string fields start null while TypeId starts at 0.
       /// </summary>
       private string pIsCabinet;
       public string IsCabinet
       {
           get { return pIsCabinet; }
           set { pIsCabinet = value; }
       }
       private int ptypeid;
       public int TypeId
       {
           get { return ptypeid; }
           set { ptypeid = value; }
       }

       private string isFactorId;
       public string IsFactorId
       {
           get { return isFactorId; }
           set { isFactorId = value; }
       }

       private string crmType;
       public string CrmType
       {
           get { return crmType; }
           set { crmType = value; }
       }

       private string crmFlow;
       public string CrmFlow
       {
           get { return crmFlow; }
           set { crmFlow = value; }
       }

   }
}
