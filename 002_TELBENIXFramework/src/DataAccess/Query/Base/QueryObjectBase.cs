/*
 * Carries paging settings for query objects, defaulting to page 1 with 20 rows, and works out how
 * many rows to skip.
 */
namespace TELBENIX.Framework.DataAccess.Query.Base
{
    using System;
    using System.Runtime.Serialization;
    
    [Serializable]
    public abstract class QueryObjectBase : IQueryBase
    {
        private int _pageIndex;
        private int _pageSize;

        public QueryObjectBase()
        {
            _pageIndex = 1;
            _pageSize = 20;
        }

        #region IQueryByID
        [DataMember]
        public int PageIndex
        {
            get { return _pageIndex; }
            set { _pageIndex = value; }
        }

        [DataMember]
        public int PageSize
        {
            get 
            {
                if (_pageSize == 0)
                {
                    // A zero size is replaced by 10000 on the first read and stored, so later
                    // reads and SkipCount both see 10000.
                    _pageSize = 10000; //分页尺寸如果设为0 ， 则表示查询全部记录
                }
                return _pageSize; 
            }
            set { _pageSize = value; }
        }

        public int SkipCount
        {
            // Pages are numbered from 1, so page 3 with size 20 skips (3 - 1) * 20 = 40 rows.
            get { return (this.PageIndex - 1) * this.PageSize; }
        }
        #endregion
    }
}
