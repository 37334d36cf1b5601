/*
 * Holds at most one domain object per concrete runtime type and validates them together. Add
 * stores each object under GetType(), Get<T> looks it up by typeof(T), and IsValid walks the
 * stored objects, copying the first failure's message into the field that ErrorMsg returns.
 * ErrorMsg is only meaningful after IsValid has been read.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TELBENIX.Framework.Domain
{
    /// <summary>
    /// 领域关系容器
    /// </summary>
    public class DomainCollection : IEnumerable
    {
        /// <summary>
        /// Keyed by exact runtime type, not by any base type.
        /// </summary>
        private IDictionary<Type, DomainObject> _domains;
        private bool _isValid;
        private string _errorMsg;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DomainCollection()
        {
            _domains = new Dictionary<Type, DomainObject>();
            _isValid = true;
            _errorMsg = string.Empty;
        }

        /// <summary>
        /// 内部容器添加项
        /// </summary>
        /// <param name="domain"></param>
        public void Add(DomainObject domain)
        {
            if (domain == null)
                return;
            Type type = domain.GetType();
            // A second object of the same concrete type is ignored without error, so the first one
            // added wins.
            if (!_domains.ContainsKey(type))
            {
                _domains.Add(type, domain);
            }
        }

        /// <summary>
        /// 获得容器项
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T Get<T>() where T : DomainObject
        {
            Type type = typeof(T);
            // Matching is by exact type: an instance of subclass B is stored under B, so Get<A>()
            // for its base class A returns null.
            if (!_domains.ContainsKey(type))
            {
                return null;
            }
            T value = _domains[type] as T;
            return value;

        }

        /// <summary>
        /// 获取容器的可顺序类型，（不一定按照添加顺序）
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return _domains.Values.GetEnumerator();
        }

        /// <summary>
        /// 包含的对象数
        /// </summary>
        public int Count
        {
            get { return _domains.Count; }
        }

        /// <summary>
        /// 验证是否可以通过
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Stops at the first invalid object; dictionary order is unspecified, so with
                // several failures the reported message can vary.
                foreach (KeyValuePair<Type, DomainObject> pair in _domains)
                {
                    if (!pair.Value.IsValid)
                    {
                        // Not reset when a later check passes, so the last failing message
                        // remains.
                        _errorMsg = pair.Value.ErrorMsg;
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 错误提示
        /// </summary>
        public string ErrorMsg
        {
            get { return _errorMsg; }
        }
    }
}
