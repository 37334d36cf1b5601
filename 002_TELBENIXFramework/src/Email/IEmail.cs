/*
 * Email contract: sender and content settings, a boolean Send, and the resulting error message.
 */
using System;

namespace TELBENIX.Framework.Email
{
   /// <summary>
   /// 电子邮件接口
   /// </summary>
   public interface IEmail
   {
       EmailSenderInfo Sender { get;set; }
       EmailInfo Content { get; set; }

       bool Send();

        String ErrorMsg { get; }

   }
}
