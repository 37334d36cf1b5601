namespace TELBENIX.Framework.Exceptions
{
    using System;

    /// <summary>
    /// 保存 异常执行结果
    /// </summary>
    public class ExcuteResult<T> : ExcuteResult
    {
        /// <summary>
        /// 执行的结果
        /// </summary>
        public T Result { get; set; }

        /// <summary>
        /// Hides the base OnErr so that the typed result stays chainable, but it runs only when
        /// called through ExcuteResult&lt;T&gt;.
        /// </summary>
        public ExcuteResult<T> OnErr(Action<ExcuteResult<T>> action)
        {
            if (!IsSuccess)
            {
                action(this); 
            }
            return this; 
        }
    }

    /// <summary>
    /// 异常执行结果
    /// </summary>
    public class ExcuteResult
    {
        /// <summary>
        /// 是否执行成功
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// 执行异常的信息
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 保存对应的执行异常类
        /// </summary>
        public Exception Exception { get; set; }


        /// <summary>
        /// if判断默认执行该转换
        /// </summary>
        /// <param name="result"></param>
        public static implicit operator bool(ExcuteResult result)
        {
            // Lets a result be tested directly in an if statement. A null result throws here.
            return result.IsSuccess; 
        }

        /// <summary>
        /// 在执行失败的情况下 ，排除T异常的抛出 ， 继续执行异常功能
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="action"></param>
        public void ThrowExcept<T>(Action action)
        {
            // Also runs when Exception is null but IsSuccess is false.
            if (!IsSuccess && !(Exception is T))
            {
                action();
            }
        }

        /// <summary>
        /// 执行失败的情况下， 出现T异常的情况进行抛出
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="action"></param>
        public void ThrowOn<T>(Action action)
        {
            // Runs only when the stored exception is of type T; a null Exception never matches.
            if (!IsSuccess && Exception is T)
            {
                action();
            }
        }

        /// <summary>
        /// 当执行失败的情况下 ，进行后续会回调 ， 比如红色显示页面。 
        /// </summary>
        /// <param name="action"></param>     
        public virtual ExcuteResult OnErr(Action<ExcuteResult> action)
        {
            if (!IsSuccess)
            {
                action(this);
            }
            return this;
        } 
    }   
}
