/*
 * Turns XML text into a T with XmlSerializer, taking the text from a string, a file or an HTTP
 * response. Every source ends in Parse, which stores the text in _xmldata, lets BeforeParse
 * handlers rewrite it, deserializes it, saves the raw text to SaveFilePath if one is set, and then
 * calls SuccessHandler. Empty input, a null result or any exception yields DefaultValue instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using TELBENIX.Framework.Helper;


namespace TELBENIX.Framework.Helper
{
   public class XmlParser<T> where T:class {
        /// <summary>
        /// Backs the BeforeParse event; handlers combine into one multicast delegate, and with
        /// several handlers only the last handler's return value is kept.
        /// </summary>
        private Func<string, string> _beforeParse;
        /// <summary>
        /// Returned on every failure path; it stays null unless set, since T is a reference type.
        /// </summary>
        public T DefaultValue { get; set; }
        /// <summary>
        /// Encoding name used to turn the XML string into bytes for the serializer and to decode
        /// downloaded or file bytes.
        /// </summary>
        public string ChartSet { get; set; }
        /// <summary>
        /// In seconds; LoadFormUrl multiplies by 1000, so the default 30 becomes a 30000 ms request
        /// timeout.
        /// </summary>
        public int TimeOut { get; set; }
        public string SaveFilePath { get; set; }
        public Action<T> SuccessHandler { get; set; }
        public event Func<string,string> BeforeParse
        {
            // Lock-free add: CompareExchange is retried until the field still holds the delegate
            // the combined one was built from, so a concurrent add or remove is not lost.
            add
            {
                Func<string, string> func;
                Func<string, string> bparse = this._beforeParse;
                do
                {
                    func = bparse;
                    Func<string, string> func2 = (Func<string, string>)Delegate.Combine(func, value);
                    bparse = Interlocked.CompareExchange<Func<string, string>>(ref this._beforeParse, func2, func);
                }
                while (bparse != func);
            }
            // Same retry loop as add, using Delegate.Remove.
            remove
            {
                Func<string, string> func;
                Func<string, string> bparse = this._beforeParse;
                do
                {
                    func = bparse;
                    Func<string, string> func2 = (Func<string, string>)Delegate.Remove(func, value);
                    bparse = Interlocked.CompareExchange<Func<string, string>>(ref this._beforeParse, func2, func);
                }
                while (bparse != func);
            }
        }
        /// <summary>
        /// 初始化默认值
        /// </summary>
        public XmlParser()
        {
            this.DefaultValue = default(T);
            this.ChartSet = "UTF-8";
            this.TimeOut = 30;
        }
        /// <summary>
        /// 转换前处理
        /// </summary>
        public  void OnBeforeParse()
        {
            // Runs only when there is text and at least one handler; the handler output replaces
            // _xmldata.
            if (!string.IsNullOrEmpty(_xmldata) && _beforeParse!=null)
            {
                _xmldata = _beforeParse.Invoke(_xmldata);
            }
        }
        /// <summary>
        /// 解析类
        /// </summary>
        /// <param name="data">字符串</param>
        /// <returns>目标类型</returns>
        public T Parse(string data)
        {
            _xmldata = data;
            OnBeforeParse();
            // Checked after BeforeParse, so a handler that returns blank text also makes Parse
            // return DefaultValue.
            if (string.IsNullOrWhiteSpace(this._xmldata))
            {
                return this.DefaultValue;
            }
            T local = default(T);
            try
            {
                byte[] bytes = Encoding.GetEncoding(this.ChartSet).GetBytes(this._xmldata);
                using (MemoryStream stream = new MemoryStream(bytes))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    local = serializer.Deserialize(stream) as T;
                }
                // A null deserialization result counts as a failure.
                if (local == null)
                {
                    return this.DefaultValue;
                }
            }
            catch
            {
                // Any encoding or deserialization exception is swallowed; saving and
                // SuccessHandler are then skipped.
                return this.DefaultValue;
            }
            // Saving happens only for a non-null result, and before SuccessHandler runs.
            if (!string.IsNullOrWhiteSpace(this.SaveFilePath))
            {
                TELBENIX.Framework.Helper.File.CreateFile(this.SaveFilePath, this._xmldata);
            }
            OnSuccess(local);
            return local;
        }

        private void OnSuccess(T value)
        {
            if (this.SuccessHandler != null)
            {
                this.SuccessHandler(value);
            }
        }
        /// <summary>
        /// 通过WEB请求解析
        /// </summary>
        /// <param name="url">WEB路径</param>
        /// <param name="postdata">POST数据</param>
        /// <returns>目标类型</returns>
        public T LoadFormUrl(string url, string postdata = null)

        {
            T local = default(T);
            int num = 0;
            try
            {
                HttpWebRequest request = null;
                request = HttpWebRequest.Create(url) as HttpWebRequest;
                request.UserAgent = @"Mozilla/6.0 (MSIE 6.0; Windows NT 5.1; TELBENIX.InternalService)";
                request.Timeout = this.TimeOut * 0x3e8;
               
                // Blank postdata means a GET; otherwise the body is sent as UTF-8 XML whatever
                // ChartSet is.
                if (!string.IsNullOrWhiteSpace(postdata))
                {
                    request.Method = "POST";
                    byte[] bytes = Encoding.UTF8.GetBytes(postdata);
                    request.ContentType = "application/xml;charset=utf-8";
                    request.ContentLength = bytes.Length;
                    Stream requestStream = request.GetRequestStream();
                    requestStream.Write(bytes, 0, bytes.Length);
                    requestStream.Close();
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    Stream responseStream = response.GetResponseStream();
                    MemoryStream stream2 = new MemoryStream();
                    long count = 0L;
                    // The response is copied into memory in 1024-byte chunks until Read returns 0.
                    byte[] buffer3 = new byte[0x400];
                    for (int i = responseStream.Read(buffer3, 0, buffer3.Length); i > 0; i = responseStream.Read(buffer3, 0, buffer3.Length))
                    {
                        count = i + count;
                        stream2.Write(buffer3, 0, i);
                    }
                    // The whole body is decoded with ChartSet, not with the charset the response
                    // declares.
                    string xmldata = Encoding.GetEncoding(this.ChartSet).GetString(stream2.ToArray());
                    local = this.Parse(xmldata);
                    responseStream.Close();
                    stream2.Close();
                    response.Close();
                }
            }
            catch (Exception)
            {
                // Network and HTTP errors leave local at default(T), so DefaultValue is returned
                // below.
                num++;
                
            }
            if (local != null)
            {
                return local;
            }
            return this.DefaultValue;
        }
        /// <summary>
        /// 通过文件解析
        /// </summary>
        /// <param name="filepath">文件路径</param>
        /// <returns>目标类型</returns>
        public T LoadFormFile(string filepath)
        {
            // File text is decoded with ChartSet and then goes through Parse like any other input.
            return this.Parse(TELBENIX.Framework.Helper.File.FileToString(filepath, Encoding.GetEncoding(this.ChartSet)));
        }
        /// <summary>
        /// Holds the text of the current Parse call so OnBeforeParse can rewrite it in place.
        /// </summary>
        private string _xmldata=null;
    }
}
