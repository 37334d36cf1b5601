/*
 * A response carrying a list of results of type T, on top of the base Response's paging, row
 * count, success flag and error message. Results are added through AddResult, which skips null and
 * items already in the list. To copies that metadata into a response of another type and converts
 * each result through a caller-supplied function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace TELBENIX.Framework.DataContract
{
    /// <summary>
    /// 数据响应
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [DataContract]
    public class Response<T> : Response
        where T : class
    {
        private List<T> _datas;
        /// <summary>
        /// 构造函数
        /// </summary>
        public Response()
        {
            _datas = new List<T>();
        }

        /// <summary>
        /// 结果数据
        /// </summary>
        [DataMember]
        public List<T> Results
        {
            get { return _datas; }
            set { _datas = value; }
        }

        /// <summary>
        /// 添加响应结果
        /// </summary>
        /// <param name="data"></param>
        public void AddResult(T data)
        {
            if (data == null) return;
            // Contains uses T's Equals, so without an override only the same instance counts as
            // present; a list assigned through Results keeps any duplicates it already has.
            if (!_datas.Contains(data))
            {
                _datas.Add(data);
            }
        }

        /// <summary>
        /// 添加响应结果
        /// </summary>
        /// <param name="datas"></param>
        public void AddResults(List<T> datas)
        {
            foreach (var item in datas)
            {
                AddResult(item);
            }
        }

        /// <summary>
        /// 转换为另一种类型的数据响应
        /// </summary>
        /// <typeparam name="K"></typeparam>
        /// <param name="handler">自定义转换器</param>
        /// <returns></returns>
        public Response<K> To<K>(Func<T,K> handler)
             where K : class
        {
            Response<K> response = new Response<K>();
            response.PageIndex = this.PageIndex;
            response.PageSize = this.PageSize;
            response.RowCount = this.RowCount;
            response.SetIsSuccess(this.IsSuccess);
            response.SetErrorMsg(this.ErrorMsg);
            // Converted results also pass through AddResult, so a handler returning null or an
            // already-added object drops that entry; the result count can shrink while RowCount is
            // copied unchanged.
            this.Results.ForEach(p=>response.AddResult(handler(p)));
            return response;
        }
    }

}
