/*
 * Static helpers for the movie database web service and for image handling. getMovieDataSet builds
 * a request URL from the search type and a parameter, downloads the XML reply, and passes it
 * through a temporary file into a DataSet. It returns null on any failure. GetBytesFromUrl fetches
 * raw bytes, and ResizeImage scales an image to a width and height limit; callers chain the three
 * to list, download and shrink posters.
 */
using System;
using System.Data;
using System.Net;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;

namespace AnotherEAC3toGUI
{
    class theMovieDbSearch
    {
        public static DataSet getMovieDataSet(MovieSearchTypes searchTypes, string searchParm)
        {
            string url = string.Empty;

            if (searchTypes == MovieSearchTypes.MovieSearch)
            {
                url = "http://api.themoviedb.org/2.1/Movie.search/en/xml/YOUR_API_KEY/";
            }

            if (searchTypes == MovieSearchTypes.ImageSearch)
            {
                url = "http://api.themoviedb.org/2.1/Movie.getImages/en/xml/YOUR_API_KEY/";
            }

            // GetTempFileName creates an empty file. It is overwritten with the reply and deleted
            // once parsed or on failure.
            string tempfile = Path.GetTempFileName();

            // When the object is created, it opens the file and locks the file.
            // So, you must close the file to unlock it so that it can be accessed
            // by another application.
            FileStream fs1 = new FileStream(tempfile, FileMode.Open);
            fs1.Close();

            if (url != string.Empty)
            {
                try
                {
                    // The parameter is appended as given: a movie ID for the image lookup, or the
                    // typed text for a name search.
                    HttpWebRequest request = WebRequest.Create(url + searchParm) as HttpWebRequest;
                    string xml;
                    using (HttpWebResponse webResponse = request.GetResponse() as HttpWebResponse)
                    {
                        StreamReader reader = new StreamReader(webResponse.GetResponseStream());
                        xml = reader.ReadToEnd();
                    }

                    // Closed even when the write fails, so the catch can delete the file.
                    using (StreamWriter sw = new StreamWriter(tempfile))
                    {
                        sw.Write(xml);
                    }

                    fs1 = new FileStream(tempfile, FileMode.Open);
                    DataSet ds = new DataSet();
                    XmlReaderSettings xmlSettings = new XmlReaderSettings();
                    // Prohibiting DTDs and clearing the resolver stop the parser from expanding
                    // entities or fetching outside resources named in the reply.
                    xmlSettings.DtdProcessing = DtdProcessing.Prohibit;
                    xmlSettings.XmlResolver = null;
                    using (XmlReader xmlReader = XmlReader.Create(fs1, xmlSettings))
                    {
                        // ReadXml infers tables from element names, which is where the callers'
                        // "movie" and "image" tables come from. An element absent from the reply
                        // gives no table.
                        ds.ReadXml(xmlReader);
                    }
                    fs1.Close();

                    if (File.Exists(tempfile))
                    {
                        File.Delete(tempfile);
                    }

                    return ds;
                }
                catch
                {
                    if (File.Exists(tempfile))
                    {
                        fs1.Close();
                        File.Delete(tempfile);
                    }
                    // Callers reading .Tables on this null throw into their own catch blocks.
                    return null;
                }
                finally
                {
                    fs1.Close();
                }
            }

            return null;
        }

        public static byte[] GetBytesFromUrl(string url)
        {
            try
            {
                HttpWebRequest objreq = (HttpWebRequest)HttpWebRequest.Create(url);

                WebResponse objresp = objreq.GetResponse();

                Stream stream = objresp.GetResponseStream();

                byte[] bytImageData;

                using (BinaryReader br = new BinaryReader(stream))
                {
                    // ReadBytes stops at the end of the stream or at 50,000,000 bytes, whichever
                    // comes first, so a larger reply is cut short.
                    bytImageData = br.ReadBytes(50000000);

                    br.Close();
                }

                objresp.Close();

                return bytImageData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static Image ResizeImage(Image FullsizeImage, int NewWidth, int MaxHeight, bool OnlyResizeIfWider)
        {
            // Prevent using images internal thumbnail
            FullsizeImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            FullsizeImage.RotateFlip(RotateFlipType.Rotate180FlipNone);

            // With the flag set, an image no wider than NewWidth keeps its own width and is not
            // enlarged.
            if (OnlyResizeIfWider)
            {
                if (FullsizeImage.Width <= NewWidth)
                {
                    NewWidth = FullsizeImage.Width;
                }
            }

            // This is integer arithmetic. A 1000 by 1500 image at width 185 and height limit 270
            // gives 277, which is too tall, so the branch recomputes it as 180 by 270.
            int NewHeight = FullsizeImage.Height * NewWidth / FullsizeImage.Width;
            if (NewHeight > MaxHeight)
            {
                // Resize with height instead  
                NewWidth = FullsizeImage.Width * MaxHeight / FullsizeImage.Height;
                NewHeight = MaxHeight;
            }

            // Returns a new Image, built at the computed size.
            return FullsizeImage.GetThumbnailImage(NewWidth, NewHeight, null, IntPtr.Zero);
        }
    }
}
