/*
 * Sends local files to remote upload services in fixed 20 MB chunks and returns either the
 * resulting URL or a success flag. Each chunked method opens the file and gets the chunk count by
 * ceiling division of its length. It then reads and sends the chunks in order, with a 1-based
 * index and the total, and stops at the first reply whose status is not true. Upload and CUpload
 * pass the file name from each reply into the next call, while New_UpModelFile sends its chunks
 * through GetServerData instead of the SOAP client. UploadMat sends a whole material list in one
 * call.
 */
using Cynenor_Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using WPF3D.Helper;

namespace BririVik
{
    /// <summary>
    /// Every method is static and builds its own client, so calls share nothing but the files they
    /// read.
    /// </summary>
    public class UploadModelCynenorServices
    {
        /// <summary>
        /// 成品素材
        /// </summary>
        /// <param name="fullname"></param>
        /// <returns></returns>
        public static string Upload(string fullname)
        {
            // FileMode.Open throws if the file is missing, and the stream is opened before the
            // try, so that exception reaches the caller instead of the catch below.
            FileStream fs = new FileStream(fullname, FileMode.Open);
            BinaryReader br = new BinaryReader(fs);
            try
            {
                //获取文件类型
                string isimg = "2";
                string MD5 = FileHelper.GetMD5HashFromFile(fullname);
                string extension = Path.GetExtension(fullname).Replace(".", "");
                // The test is exact and case-sensitive, so only a lowercase .jpg file is sent with
                // type "1"; .JPG, .jpeg and every other extension go as "2".
                if (extension == "jpg")
                {
                    isimg = "1";
                }
                PartsProduct.PartsProductSoapClient pp_uploads = new PartsProduct.PartsProductSoapClient();
                long num = fs.Length;
                long UploadPtionSize = 20 * 1024 * 1024;
                // This is ceiling division: a 45 MB file is 47185920 bytes, and 47185920 /
                // 20971520 = 2 with 5242880 left over, so FileCount becomes 3 and the last chunk
                // is 5 MB. A zero-length file gives 0, so the loop never runs and the method
                // returns an empty string.
                int FileCount = Convert.ToInt32(num / UploadPtionSize);
                if (num % UploadPtionSize != 0) FileCount++;
                var upmodel = new PartsProduct.UploadReturnModel();
                // The client name is fetched once before the loop and sent lowercased with every
                // chunk.
                var client = AppSettingUser.GetProductShar_ClientName();
                for (int i = 1; i <= FileCount; i++)

                {
                    int UploadPtionSizeT = 20 * 1024 * 1024;
                    // ReadBytes advances the stream, so chunk i starts at byte (i-1)*20971520; on
                    // the last chunk it returns only the bytes that remain.
                    byte[] fileByte = br.ReadBytes(UploadPtionSizeT);
                    // The first call passes the FileName of a freshly constructed model, and each
                    // later call passes the name from the previous reply, so the name the service
                    // chose ties the chunks together.
                    upmodel = pp_uploads.Upload(MD5, upmodel.FileName, fileByte, i, FileCount, fs.Length, isimg, extension, client.ToLower());
                    if (upmodel.Status)
                    {
                        // Only the final chunk's reply yields the URL; an earlier success just
                        // continues the loop.
                        if (i == FileCount) return upmodel.UrlPath;
                    }
                    else
                    {
                        // A rejected chunk ends the upload at once with an empty string, and
                        // chunks already sent stay sent.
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

                // An error is shown to the user in a message box and then reported to the caller
                // as an empty string, the same value a rejected chunk gives.
                MessageBox.Show(ex.Message);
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
        /// //普通素材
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
                // An empty hash string ends the method with an empty result before any chunk is
                // sent.
                if (MD5 != "")
                {
                    string extension = Path.GetExtension(fullname).Replace(".", "");
                    PartsProduct.PartsProductSoapClient pp_uploads = new PartsProduct.PartsProductSoapClient();
                    long num = fs.Length;
                    long UploadPtionSize = 20 * 1024 * 1024;
                    int FileCount = Convert.ToInt32(num / UploadPtionSize);
                    if (num % UploadPtionSize != 0) FileCount++;
                    var upmodel = new PartsProduct.UploadReturnModel();
                    // Seeding FileName with number means even the first chunk goes out under the
                    // caller's identifier.
                    upmodel.FileName = number;
                    for (int i = 1; i <= FileCount; i++)

                    {
                        int UploadPtionSizeT = 20 * 1024 * 1024;
                        byte[] fileByte = br.ReadBytes(UploadPtionSizeT);
                        // Every chunk is sent with type "2" and the fixed extension "cxp",
                        // whatever the file's real extension.
                        upmodel = pp_uploads.CUpload(MD5, upmodel.FileName, fileByte, i, FileCount, fs.Length, isimg, "cxp", mess);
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
                }
                return "";
            }
            catch (Exception ex)
            {

                // Unlike Upload, the exception is not shown; the caller sees only an empty string.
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
        /// N_UpProFile(Cynenor.Inf.Sys.UpProFile)
        /// </summary>
        /// <param name="fullname"></param>
        /// <param name="mess"></param>
        /// <param name="number"></param>
        /// <param name="resDT"></param>
        /// <returns></returns>
        public static bool N_UpProFile(string fullname, string mess, string number, out string resDT)
        {
            bool flag = false;
            // The hash is taken before the try block, so an exception while hashing reaches the
            // caller instead of being written to resDT.
            var md5 = FileHelper.GetMD5HashFromFile(fullname);
            FileStream fileStream = null;
            BinaryReader binaryReader = null;
            try
            {

                fileStream = new FileStream(fullname, FileMode.Open);
                binaryReader = new BinaryReader(fileStream);
                long length = fileStream.Length;
                long num = 20971520L;
                // This uses the same ceiling chunk count as Upload. An empty file gives zero
                // chunks, so the loop is skipped, flag becomes true and resDT is the UrlPath of a
                // freshly constructed model.
                int num2 = (int)(length / num);
                if (length % num != 0L)
                {
                    num2++;
                }
                PartsProduct.PartsProductSoapClient usingClient = new PartsProduct.PartsProductSoapClient();

                PartsProduct.UploadReturnModel returnModel = new PartsProduct.UploadReturnModel();
                returnModel.FileName = number;
                for (int i = 1; i <= num2; i++)
                {
                    num = 20971520L;
                    byte[] array = binaryReader.ReadBytes((int)num);
                    // A failed chunk ends the upload with false; flag turns true once every chunk
                    // has succeeded, and resDT holds the UrlPath of the last reply.
                    returnModel = usingClient.CUpload(md5, returnModel.FileName, array, i, num2, fileStream.Length, "2",
                        "cxp", mess);
                    if (!returnModel.Status)
                    {
                        resDT = "";
                        return false;
                    }
                }
                resDT = returnModel.UrlPath;
                binaryReader.Dispose();
                binaryReader.Close();
                fileStream.Dispose();
                fileStream.Close();
                flag = true;
            }
            catch (Exception ex)
            {
                // On an exception the method returns false, and resDT carries the exception
                // message instead of a URL.
                resDT = ex.Message;
            }
            finally
            {
                // The null-conditional calls cover the case where the FileStream constructor threw
                // and nothing was assigned.
                binaryReader?.Dispose();
                fileStream?.Dispose();
            }
            return flag;
        }

        /// <summary>
        /// 立柜上传
        /// </summary>
        /// <param name="fullname"></param>
        /// <param name="mess"></param>
        /// <param name="number"></param>
        /// <param name="resDT"></param>
        /// <returns></returns>
        public static bool New_UpModelFile(string fullname, string mess, string number, out string resDT)
        {
            var flag = true;
            resDT = "";
            // The file is opened outside the try, so a missing or locked file throws to the
            // caller; the using blocks dispose the reader and the stream on every path.
            using (FileStream fileStream = new FileStream(fullname, FileMode.Open))
            {
                using (var binaryReader = new BinaryReader(fileStream))
                {
                    try
                    {
                        var length = fileStream.Length;
                        long num = 20971520L;
                        var num2 = (int)(length / num);
                        if (length % num != 0L)
                        {
                            num2++;
                        }

                        byte[] array;
                        for (var i = 1; i <= num2; i++)
                        {
                            num = 20971520L;
                            array = binaryReader.ReadBytes((int)num);
                            // The list is positional: number, chunk bytes, 1-based index, chunk
                            // total, "2", "cxp", mess. No hash or file length is sent on this
                            // path.
                            var res = GetServerData.Set_UpModelData(new List<object>
                            {
                                number,
                                array,
                                i,
                                num2,
                                "2",
                                "cxp",
                                mess
                            });

                            // A null Status counts as a failure just as false does; the loop
                            // stops, resDT takes the server's Msg, and later chunks are not sent.
                            if (res.Status == null || res.Status == false)
                            {
                                resDT = res.Msg;
                                flag = false;
                                break;
                            }

                        }

                        binaryReader.Dispose();
                        binaryReader.Close();
                        fileStream.Dispose();
                        fileStream.Close();
                    }
                    catch (Exception ex)
                    {
                        flag = false;
                        resDT = ex.Message;
                    }
                }
            }

            // On success resDT stays empty; it is filled only by a failed chunk or an exception.
            return flag;
        }
        /// <summary>
        /// 素材上传
        /// </summary>
        /// <param name="upLoadMaterialModels"></param>
        /// <returns></returns>
        public static PartsProduct.AjaxResult UploadMat(List<PartsProduct.UpLoadMaterialModel> upLoadMaterialModels)
        {
            // One call carries the whole list, with the client name lowercased as in Upload.
            PartsProduct.PartsProductSoapClient pp_uploads = new PartsProduct.PartsProductSoapClient();
            PartsProduct.UpLoadMaterial upLoad = new PartsProduct.UpLoadMaterial();
            upLoad.models = upLoadMaterialModels;
            var client = AppSettingUser.GetProductShar_ClientName();
            return pp_uploads.UploadMat(upLoad, client.ToLower());
        }
    }
}
