/*
 * Uploads files in ordered 20 MB chunks to the ZenroroPartsProduct SOAP service. It returns the
 * final chunk's URL, or an empty string when a chunk is rejected, an exception is thrown or the
 * file is empty. Upload chains the file name the service returns from one reply to the next, while
 * CUpload starts that chain with the caller's number. UploadMat sends a whole material list in one
 * call.
 */
using Cynenor_Common;
using System;
using System.IO;
using WPF3D.Helper;

namespace BririVik
{
    /// <summary>
    /// Same chunked upload as the Cynenor class, but against the ZenroroPartsProduct service and
    /// AppSettingUser.ClientName.
    /// </summary>
    public class UploadModelZenroroServices
    {
        /// <summary>
        /// 成品素材
        /// </summary>
        /// <param name="fullname"></param>
        /// <returns></returns>
        public static string Upload(string fullname)
        {
            FileStream fs = new FileStream(fullname, FileMode.Open);
            BinaryReader br = new BinaryReader(fs);
            try
            {
                //获取文件类型
                string isimg = "2";
                string MD5 = FileHelper.GetMD5HashFromFile(fullname);
                string extension = Path.GetExtension(fullname).Replace(".", "");
                // The comparison is case-sensitive, so only a lowercase .jpg file is sent as type
                // "1".
                if (extension == "jpg")
                {
                    isimg = "1";
                }
                ZenroroPartsProduct.PartsProductSoapClient pp_uploads = new ZenroroPartsProduct.PartsProductSoapClient();
                long num = fs.Length;
                long UploadPtionSize = 20 * 1024 * 1024;
                // A file of exactly 20971520 bytes gives 1 with no remainder, so it is sent in one
                // chunk; one byte more gives 2 chunks, the second holding that single byte.
                int FileCount = Convert.ToInt32(num / UploadPtionSize);
                if (num % UploadPtionSize != 0) FileCount++;
                var upmodel = new ZenroroPartsProduct.UploadReturnModel();
                for (int i = 1; i <= FileCount; i++)

                {
                    int UploadPtionSizeT = 20 * 1024 * 1024;
                    byte[] fileByte = br.ReadBytes(UploadPtionSizeT);
                    // AppSettingUser.ClientName is read and lowercased again for every chunk.
                    upmodel = pp_uploads.Upload(MD5, upmodel.FileName, fileByte, i, FileCount, fs.Length, isimg, extension, AppSettingUser.ClientName.ToLower());
                    if (upmodel.Status)
                    {
                        // Only the reply to the last chunk returns a URL; earlier successes keep
                        // the loop going.
                        if (i == FileCount) return upmodel.UrlPath;
                    }
                    else
                    {
                        return "";
                    }
                }
                br.Dispose();
                br.Close();
                fs.Dispose();
                fs.Close();
                return "";
            }
            catch (Exception ex)
            {

                // The exception is dropped without any message, so the caller cannot tell it apart
                // from a rejected chunk.
                return "";
            }
            finally
            {
                br.Dispose();
                br.Close();
                fs.Dispose();
                fs.Close();
            }


        }
        /// <summary>
        /// 普通素材
        /// </summary>
        /// <param name="fullname"></param>
        /// <param name="mess"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public static string CUpload(string fullname, string mess, string number)
        {
            FileStream fs = new FileStream(fullname, FileMode.Open);
            BinaryReader br = new BinaryReader(fs);
            try
            {
                //获取文件类型
                string isimg = "2";
                string MD5 = FileHelper.GetMD5HashFromFile(fullname);
                string extension = Path.GetExtension(fullname).Replace(".", "");
                ZenroroPartsProduct.PartsProductSoapClient pp_uploads = new ZenroroPartsProduct.PartsProductSoapClient();
                long num = fs.Length;
                long UploadPtionSize = 20 * 1024 * 1024;
                int FileCount = Convert.ToInt32(num / UploadPtionSize);
                if (num % UploadPtionSize != 0) FileCount++;
                var upmodel = new ZenroroPartsProduct.UploadReturnModel();
                // Seeding with number makes the caller's identifier the name for the first chunk;
                // later chunks use the name from each reply.
                upmodel.FileName = number;
                for (int i = 1; i <= FileCount; i++)

                {
                    int UploadPtionSizeT = 20 * 1024 * 1024;
                    byte[] fileByte = br.ReadBytes(UploadPtionSizeT);
                    // Chunks are labelled "zip" here, where the Cynenor CUpload sends "cxp".
                    upmodel = pp_uploads.CUpload(MD5, upmodel.FileName, fileByte, i, FileCount, fs.Length, isimg, "zip", mess);
                    if (upmodel.Status)
                    {
                        if (i == FileCount) return upmodel.UrlPath;
                    }
                    else
                    {
                        return "";
                    }
                }
                br.Dispose();
                br.Close();
                fs.Dispose();
                fs.Close();
                return "";
            }
            catch (Exception ex)
            {

                return "";
            }
            finally
            {
                br.Dispose();
                br.Close();
                fs.Dispose();
                fs.Close();
            }
        }

        /// <summary>
        /// 素材上传
        /// </summary>
        /// <param name="upLoadMaterialModels"></param>
        /// <returns></returns>
        public static ZenroroPartsProduct.AjaxResult UploadMat(System.Collections.Generic.List<ZenroroPartsProduct.UpLoadMaterialModel> upLoadMaterialModels)
        {
            ZenroroPartsProduct.PartsProductSoapClient pp_uploads = new ZenroroPartsProduct.PartsProductSoapClient();
            ZenroroPartsProduct.UpLoadMaterial upLoad = new ZenroroPartsProduct.UpLoadMaterial();
            // ToArray is needed because this proxy's models field takes an array, not the List
            // that the Cynenor proxy takes.
            upLoad.models = upLoadMaterialModels.ToArray();
            return pp_uploads.UploadMat(upLoad, AppSettingUser.ClientName.ToLower());
        }
    }
}
