/*
 * Records and sends text messages, skipping any already sent successfully and any already sent
 * today with the same content to the same phone. Send saves each attempted message with its status
 * and gateway reply. IsSent queries those saved messages to decide what counts as already sent
 * today.
 */
using System;
using System.Linq;
using Light.Framework.Component;
using GARNELIO.Common.Model;
using Light.Utility;
using GARNELIO.Common;
using Light.Framework.Castle;
using NHibernate.Criterion;
using Light.Framework.Contract;
using GARNELIO.Common.Contract;

namespace GARNELIO.Component
{
    public class MessageComponent : BaseComponent<Message>, IMessageComponent
    {
        /// <summary>
        /// The current user is set as creator before the base create runs.
        /// </summary>
        public override Light.Utility.OperateResult Create(Message obj)
        {
            obj.Creater = ServerApplication.User;
            return base.Create(obj);
        }

        #region IMessageComponent 成员
        public Light.Utility.OperateResult Send(params Common.Model.Message[] models)
        {
            // filCount counts skipped and failed messages alike, so skipped ones appear as
            // failures in the summary.
            int filCount = 0;
            OperateResult r = new OperateResult();
            foreach (Message item in models)
            {
                if (item.Status == MessageStatus.Succ)
                {
                    filCount++;
                    ServerApplication.Logger.LogOperation(string.Format("短信 id={0} 已发送成功，取消重复发送！", item.ID));
                }
                else if (IsSent(item))
                {
                    filCount++;
                    ServerApplication.Logger.LogOperation(string.Format("今天已向{0}发送此内容短信，取消重复发送！", item.ReceiverPhone));
                }
                else
                {
                    //短信发送
                    r = ServerHelper.SendMessage(item.ReceiverPhone, item.Content, true);
                    // r holds the latest send result. When every message is sent successfully,
                    // that last result is what the caller sees.
                    item.ReturnMessage = r.Message;
                    item.Creater = ServerApplication.User;

                    if (!r.IsSucced)
                    {
                        item.Status = MessageStatus.Fail;
                        filCount++;
                    }
                    else
                    {
                        item.Status = MessageStatus.Succ;
                    }
                    Save(item);
                }
            }
            // With 5 messages where one was already sent and one fails, the result is failed with
            // "成功 3 条，失败 2 条". An empty array returns the new result untouched.
            if (filCount > 0)
            {
                r.IsSucced = false;
                r.Message = string.Format("成功 {0} 条，失败 {1} 条。", models.Length - filCount, filCount);
            }
            return r;
        }

        /// <summary>
        /// 判断今天是否已向手机号发送了相同短信
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool IsSent(Message msg)
        {
            // Matches successful messages to the same phone with identical content that were
            // updated strictly after the start of the current day.
            var startDay = DateHelper.GetStartOfCurrentDay();
            var criteriaion = Restrictions.Gt("TimeUpdated", startDay);
            criteriaion = Restrictions.And(criteriaion, Restrictions.Eq("ReceiverPhone", msg.ReceiverPhone));
            criteriaion = Restrictions.And(criteriaion, Restrictions.Eq("Content", msg.Content));
            criteriaion = Restrictions.And(criteriaion, Restrictions.Eq("Status", MessageStatus.Succ));

            return EntityMediator<Message>.Count(criteriaion) > 0;
        }
        #endregion

        OperateResult IDataImport.Import(System.Data.DataSet ds)
        {
            return base.Import(ds);
        }
    }
}
