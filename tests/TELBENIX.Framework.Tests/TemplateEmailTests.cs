/*
 * Tests the template engine and the mail sender together. Create builds a template from either a
 * string or a directory and file name, and adds a keyed value, a dictionary and an object, so
 * every source renders to the same Expected string. The mail tests start a local aiosmtpd process
 * with StartSmtp and point the sender at its port, either directly or through a system.net
 * mailSettings config read in a separate AppDomain. They then kill the server and search its
 * captured standard output for headers and the base64 body. RefusesIncompleteMail sends to a free
 * port with nothing listening, so the checks made before sending are the only way Send can fail
 * there.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using TELBENIX.Framework.Email;
using TELBENIX.Framework.Template;
using Xunit;

namespace TELBENIX.Framework.Tests
{
    public class TemplateEmailTests
    {
        /// <summary>
        /// Gives the object graph that $Order.Customer.Name walks; the Order is added without a key
        /// and is still reached as $Order, as Expected shows.
        /// </summary>
        public class Customer { public string Name { get; set; } }
        public class Order { public Customer Customer { get; set; } }

        /// <summary>
        /// Covers each kind of reference: $user and ${user} give the same value, a property path
        /// and a dictionary key path resolve, $!missing renders empty, and $missing is left as
        /// literal text.
        /// </summary>
        private const string Text = "$user/${user}:$Order.Customer.Name,$map.k[$!missing][$missing]";
        private const string Expected = "张三/张三:李四,v[][$missing]";

        /// <summary>
        /// Passing a null text with a directory and file, or a text with null directory and file,
        /// selects the template source; the data added is identical either way.
        /// </summary>
        private static ITemplate Create(string text, string dir, string file)
        {
            ITemplate t = TemplateFactory.CreateTemplate();
            t.TemplateString = text;
            t.TemplateDirectoryPath = dir;
            t.TemplateFileName = file;
            t.AddData("user", "张三");
            t.AddData(new Dictionary<string, object> { { "map", new Dictionary<string, object> { { "k", "v" } } } });
            t.AddData(new Order { Customer = new Customer { Name = "李四" } });
            return t;
        }

        /// <summary>字符串模板与文件模板（按 Encoding 读取）合并键、字典、对象名数据；Save 写文件；无模板得空串。</summary>
        [Fact]
        public void RendersStringAndFileTemplatesAndSaves()
        {
            // A unique directory per run, removed with all its contents in the finally block.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string saved = Path.Combine(dir, "out.txt");
                // Save returns the rendered text and also writes it; the next line reads the file
                // back as UTF-8 to check the written copy.
                Assert.Equal(Expected, Create(Text, null, null).Save(saved));
                Assert.Equal(Expected, File.ReadAllText(saved, Encoding.UTF8));

                // Little-endian UTF-16 with no byte order mark, so the file decodes correctly only
                // through the Encoding set on the template below.
                Encoding utf16 = new UnicodeEncoding(false, false);
                File.WriteAllText(Path.Combine(dir, "t.vm"), Text, utf16);
                ITemplate file = Create(null, dir, "t.vm");
                file.Encoding = utf16;
                Assert.Equal(Expected, file.GetResult());

                // A template with neither a string nor a file renders to an empty string rather
                // than failing.
                Assert.Equal(string.Empty, TemplateFactory.CreateTemplate().GetResult());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>正文由模板生成、带附件的邮件经 aiosmtpd 送达。</summary>
        [Fact]
        public void SendsTemplateMailWithAttachment()
        {
            int port;
            // GetTempFileName creates an empty file; its name is what the filename= check below
            // looks for.
            string attachment = Path.GetTempFileName();
            using (Process server = StartSmtp(out port))
            {
                try
                {
                    IEmail mail = EmailManager.CreateEmail();
                    mail.Sender.SmtpHost = "127.0.0.1";
                    mail.Sender.SmtpPort = port;
                    mail.Sender.SenderEmailAddress = "from@example.com";
                    // ReceiveEmail is set twice and both addresses appear in the To header checked
                    // below, so each assignment adds a recipient.
                    mail.Content.ReceiveEmail = "a@example.com";
                    mail.Content.ReceiveEmail = "b@example.com";
                    mail.Content.Caption = "Order 7";
                    mail.Content.Template.TemplateString = "Dear $Order.Customer.Name";
                    mail.Content.Template.AddData(new Order { Customer = new Customer { Name = "李四" } });
                    mail.Content.Attachments.Add(attachment);
                    Assert.True(mail.Send());
                    // The attachment's file is released once the mail is sent.
                    File.WriteAllText(attachment, "sent");
                }
                finally
                {
                    // Killing the server closes its standard output, which lets ReadToEnd below
                    // return.
                    server.Kill();
                    File.Delete(attachment);
                }
                string output = server.StandardOutput.ReadToEnd();
                Assert.Contains("To: a@example.com, b@example.com", output);
                Assert.Contains("Subject: Order 7", output);
                Assert.Contains("filename=" + Path.GetFileName(attachment), output);
                // Takes the first base64 block after a utf-8 part header, which is the template
                // body; IgnoreCase lets the header names match in any case.
                string body = Regex.Match(output, @"charset=utf-8\s+content-transfer-encoding: base64\s+(\S+)",
                    RegexOptions.IgnoreCase).Groups[1].Value;
                Assert.Contains("Dear 李四", Encoding.UTF8.GetString(Convert.FromBase64String(body)));
            }
        }

        /// <summary>未设 SmtpHost 时按配置文件 system.net/mailSettings 的主机与端口发送（在以该文件为配置的域中）。</summary>
        [Fact]
        public void SendsByConfiguredSmtpWhenHostIsUnset()
        {
            int port;
            using (Process server = StartSmtp(out port))
            {
                // The config holds only the SMTP network host and port, so the host and port can
                // reach the sender only through configuration.
                string config = Path.GetTempFileName();
                File.WriteAllText(config, "<configuration><system.net><mailSettings><smtp><network host=\"127.0.0.1\" port=\""
                    + port + "\"/></smtp></mailSettings></system.net></configuration>");
                // The current setup is reused with only ConfigurationFile replaced, and a new
                // domain is created because a domain reads its config file from its setup.
                AppDomainSetup setup = AppDomain.CurrentDomain.SetupInformation;
                setup.ConfigurationFile = config;
                AppDomain domain = AppDomain.CreateDomain("mail", null, setup);
                try
                {
                    // Runs SendWithoutHost inside the new domain; an exception thrown there fails
                    // this test.
                    domain.DoCallBack(SendWithoutHost);
                }
                finally
                {
                    AppDomain.Unload(domain);
                    File.Delete(config);
                    server.Kill();
                }
                // Read after Kill so the stream is complete; finding the subject proves the
                // configured server received the mail.
                Assert.Contains("Subject: Configured", server.StandardOutput.ReadToEnd());
            }
        }

        /// <summary>
        /// Static so it can be passed to DoCallBack; it throws with ErrorMsg so a failed send shows
        /// its reason.
        /// </summary>
        static void SendWithoutHost()
        {
            IEmail mail = EmailManager.CreateEmail();
            mail.Sender.SenderEmailAddress = "from@example.com";
            mail.Content.ReceiveEmail = "a@example.com";
            mail.Content.Caption = "Configured";
            mail.Content.Content = "body";
            if (!mail.Send())
            {
                throw new InvalidOperationException(mail.ErrorMsg);
            }
        }

        /// <summary>aiosmtpd on a free port, printing each message it receives; returns once it accepts connections.</summary>
        static Process StartSmtp(out int port)
        {
            port = FreePort.Next();
            // python -u keeps output unbuffered, so each printed message reaches the redirected
            // stream before the process is killed.
            ProcessStartInfo psi = new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:" + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            Process server = Process.Start(psi);
            // Polls every 100 ms; the exception filter lets the SocketException escape once i
            // reaches 100, after about ten seconds.
            for (int i = 0; ; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) when (i < 100) { Thread.Sleep(100); }
            }
            return server;
        }

        /// <summary>缺标题、内容或收件人：Send() 为 false，ErrorMsg 说明原因，且不连服务器（端口上没有服务，发送会抛异常）。</summary>
        [Theory]
        [InlineData("", "body", "a@example.com", "邮件标题不能为空！")]
        [InlineData("Hi", "", "a@example.com", "邮件内容不能为空！")]
        [InlineData("Hi", "body", null, "收件人地址不能为空！")]
        public void RefusesIncompleteMail(string caption, string content, string to, string error)
        {
            IEmail mail = EmailManager.CreateEmail();
            mail.Sender.SmtpHost = "127.0.0.1";
            // A port nothing listens on, so any real connection attempt would fail.
            mail.Sender.SmtpPort = FreePort.Next();
            mail.Sender.SenderEmailAddress = "from@example.com";
            mail.Content.Caption = caption;
            mail.Content.Content = content;
            // With a null row no recipient is set at all.
            if (to != null)
            {
                mail.Content.ReceiveEmail = to;
            }
            Assert.False(mail.Send());
            Assert.Equal(error, mail.ErrorMsg);
        }
    }
}
