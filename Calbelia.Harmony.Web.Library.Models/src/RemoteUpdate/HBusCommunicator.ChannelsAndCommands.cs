/*
 * Sends four hub operations and reports each through its On...Completed event: the streaming
 * channel list, a channel change, device metadata and button commands. Every public method either
 * runs its steps at once or, when RemoteCommunicator.Operating is set, hands an identical delegate
 * to DeferredExecutionManager with CanExecuteDeferredAction. Those steps stage the request with
 * SetJsonRequest. They then either attach the operation's handler to the shared
 * SimplePostResponseCompleted event and post, or, with no ActiveUnit, call the handler directly
 * with a disconnected error. Each handler detaches itself, logs, reads the reply with GetJsonData
 * and maps error envelopes or typed results into JsonPostResponseEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.HBus.Dtos.Common;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Driver;
namespace  Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    public partial class HBusCommunicator
    {
        /// <summary>
        /// Asks the hub for the streaming channel list for uid. The result is never returned from
        /// this method; it is raised through OnGetRokuChannelsCompleted once
        /// GetRokuChannelsCompleted runs. Throws before anything is logged or queued when uid is
        /// null.
        /// </summary>
        public void GetRokuChannels(string uid)
        {
            if (uid == null)
            {
                // Only null is rejected here. An empty uid passes and is sent to the hub as given,
                // so any check for empty values has to happen in the caller.
                throw new ArgumentNullException("uid");
            }

            // Operating set means another hub request is in flight. This branch runs the request
            // at once, and the else branch hands the same steps to DeferredExecutionManager, so
            // the two bodies must be kept in step whenever one is edited.
            if (RemoteCommunicator.Operating == false)
            {
                // Written before the request is built, so each immediate attempt leaves one entry
                // tagged SubType.Rest. A disconnected attempt adds a second entry with the Error
                // pair, and a posted one adds the reply entry from GetRokuChannelsCompleted.
                ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service, SubType.Rest,
                                     new NameValuePair[]
                                         {
                                             new NameValuePair
                                                 {
                                                     Name = "Comment",
                                                     Value = "HBusCommunicator:GetRokuChannels"
                                                 }
                                         });
                // A fresh request object for each call, holding only Uid, so nothing from an
                // earlier channel-list call carries over into it.
                GetRokuChannelRequest request = new GetRokuChannelRequest();
                request.Uid = uid;
                // The request body and timeout are staged here, before the ActiveUnit check, so
                // they are in place when BeginSimplePostResponse sends them. The value 60000 is
                // passed the same way by every operation in this file.
                SetJsonRequest(cmdGetRokuChannels, request, hbusDefaultTimeOut);
                // With no connected unit nothing is sent. Instead a disconnected error is fed
                // straight into the completion handler, so subscribers see the failure through the
                // same event as a hub reply.
                if (RemoteCommunicator.ActiveUnit == null)
                {
                    // The disconnected entry repeats the Comment pair and adds Error, so both
                    // entries of one attempt can be matched by the same Comment value in the log.
                    ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service, SubType.Rest,
                                         new NameValuePair[]
                                             {
                                                 new NameValuePair
                                                     {
                                                         Name = "Comment",
                                                         Value = "HBusCommunicator:GetRokuChannels"
                                                     },
                                                 new NameValuePair
                                                     {
                                                         Name = "Error",
                                                         Value = "Remote disconnected"
                                                     }
                                             });
                    // The handler was never attached on this path, so the unsubscribe it does
                    // first removes nothing; removing a delegate that is not in an event's
                    // invocation list leaves the event unchanged. The synthetic args carry only
                    // Error, whose message is DS_REMOTE_DISCONNECTED_ERROR_CODE.
                    DesktopServiceEventArgs dsEvent = new DesktopServiceEventArgs();
                    dsEvent.Error = new Exception(DS_REMOTE_DISCONNECTED_ERROR_CODE);
                    // Called directly rather than raised as an event, so it runs on the caller's
                    // thread before GetRokuChannels returns.
                    GetRokuChannelsCompleted(this, dsEvent);
                }
                else
                {
                    // Subscribe before starting the post, so a reply that completes at once is not
                    // lost. GetRokuChannelsCompleted unsubscribes itself, which keeps the handler
                    // from firing again for the next operation's reply on the same shared event.
                    RemoteCommunicator.SimplePostResponseCompleted += GetRokuChannelsCompleted;
                    // The operation type names what is posted. When the post completes,
                    // SimplePostResponseCompleted invokes every attached handler, and
                    // GetRokuChannelsCompleted is the one that belongs to this request.
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.GetRokuChannels);
                }
            }
            else
            {
                // This entry is written at queue time with the deferred execution suffix. The
                // delegate writes the plain request entry when it runs, so a deferred request
                // shows both entries in that order, and the gap between them is how long it
                // waited.
                ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service, SubType.Rest,
                                     new NameValuePair[]
                                         {
                                             new NameValuePair
                                                 {
                                                     Name = "Comment",
                                                     Value =
                                                         "HBusCommunicator:GetRokuChannels deferred execution"
                                                 }
                                         });
                // The delegate repeats the immediate path step for step. It is run by
                // DeferredExecutionManager under the CanExecuteDeferredAction condition, so uid
                // and the other captured values are read when it runs, not when it is queued.
                DeferredExecutionManager.Execute(delegate
                                                     {
                                                         // Operating is not tested again inside the delegate.
                                                         // When the delegate may run is decided by
                                                         // DeferredExecutionManager together with the
                                                         // CanExecuteDeferredAction condition passed as the
                                                         // second argument.
                                                         ClientSideLogger.Log(TargetOperation.Operating,
                                                                              UserEventType.Input, TargetType.Service,
                                                                              SubType.Rest,
                                                                              new NameValuePair[]
                                                                                  {
                                                                                      new NameValuePair
                                                                                          {
                                                                                              Name = "Comment",
                                                                                              Value =
                                                                                                  "HBusCommunicator:GetRokuChannels"
                                                                                          }
                                                                                  });
                                                         GetRokuChannelRequest request = new GetRokuChannelRequest();
                                                         // uid is a captured parameter, so the value staged
                                                         // here is the one the caller passed, even if the
                                                         // caller has moved on by the time the delegate runs.
                                                         request.Uid = uid;
                                                         // Staging happens inside the delegate, right next to
                                                         // the post, so the staged body and the post that
                                                         // sends it belong to the same run.
                                                         SetJsonRequest(cmdGetRokuChannels, request, hbusDefaultTimeOut);
                                                         // ActiveUnit is read when the delegate runs. A unit
                                                         // that disconnected while the request waited takes
                                                         // the disconnected path, and a unit that connected
                                                         // in the meantime gets the post.
                                                         if (RemoteCommunicator.ActiveUnit == null)
                                                         {
                                                             ClientSideLogger.Log(TargetOperation.Operating,
                                                                                  UserEventType.Input,
                                                                                  TargetType.Service, SubType.Rest,
                                                                                  new NameValuePair[]
                                                                                      {
                                                                                          new NameValuePair
                                                                                              {
                                                                                                  Name = "Comment",
                                                                                                  Value =
                                                                                                      "HBusCommunicator:GetRokuChannels"
                                                                                              },
                                                                                          new NameValuePair
                                                                                              {
                                                                                                  Name = "Error",
                                                                                                  Value =
                                                                                                      "Remote disconnected"
                                                                                              }
                                                                                      });
                                                             DesktopServiceEventArgs dsEvent =
                                                                 new DesktopServiceEventArgs();
                                                             dsEvent.Error = new Exception(DS_REMOTE_DISCONNECTED_ERROR_CODE);
                                                             // The same synthetic args as on the immediate path,
                                                             // so subscribers get no sign that the request was
                                                             // deferred before it failed.
                                                             GetRokuChannelsCompleted(this, dsEvent);
                                                         }
                                                         else
                                                         {
                                                             // Attached only when the delegate runs, not when it
                                                             // is queued. Replies to other operations that
                                                             // complete while this one waits therefore never
                                                             // reach GetRokuChannelsCompleted and are never
                                                             // mistaken for the channel list.
                                                             RemoteCommunicator.SimplePostResponseCompleted +=
                                                                 GetRokuChannelsCompleted;
                                                             RemoteCommunicator.BeginSimplePostResponse(
                                                                 HBusOperationType.GetRokuChannels);
                                                         }
                                                     }, CanExecuteDeferredAction);
            }
        }

        /// <summary>
        /// Shared completion for both the real hub reply and the local disconnected case. It turns
        /// the raw reply into a typed JsonPostResponseEventArgs for OnGetRokuChannelsCompleted.
        /// </summary>
        private void GetRokuChannelsCompleted(object sender, DesktopServiceEventArgs e)
        {
            // Must run first and unconditionally. If it comes after the early return below, a
            // missing subscriber leaves this handler attached, and it then reacts to later replies
            // meant for other operations.
            RemoteCommunicator.SimplePostResponseCompleted -= GetRokuChannelsCompleted;

            // Reply entries use SubType.RemoteResponse while request entries use SubType.Rest, so
            // one operation's request and reply can be told apart in the log. This entry is
            // written both for a hub reply and for the synthetic disconnected call.
            ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service,
                                 SubType.RemoteResponse,
                                 new NameValuePair[]
                                     {
                                         new NameValuePair
                                             {
                                                 Name = "Comment",
                                                 Value = "HBusCommunicator:GetRokuChannelsCompleted"
                                             }
                                     });

            // Read before the subscriber check, so the reply is consumed even when nobody is
            // listening.
            string strGetRokuChannels = GetJsonData(e);

            // With no subscriber, the method ends after detaching, logging and reading the reply,
            // and nothing is parsed.
            if (OnGetRokuChannelsCompleted == null)
                return;


            // An error-shaped reply is parsed as the generic error envelope. A success code inside
            // that envelope means the detailed code sits in Data.ErrorCode, so that value is
            // forwarded instead. Either way no channel data is passed on.
            if (strGetRokuChannels.HasError())
            {
                JsonPostResponse<JsonPostResponseError> remoteResponse = DeSerializeUnitResponse(strGetRokuChannels);
                // This branch reads remoteResponse.Data, so an error envelope with a SUCCESS Code
                // must carry Data. Subscribers then get the inner Data.ErrorCode, never the
                // SUCCESS value itself.
                if (remoteResponse.Code == JsonPostResponse<JsonPostResponseError>.SUCCESS)
                {
                    OnGetRokuChannelsCompleted(sender,
                                               new JsonPostResponseEventArgs<RokuFavoriteChannelResult>
                                               {
                                                   ErrorCode = remoteResponse.Data.ErrorCode
                                               });
                }
                else
                {
                    // Data is left unset in both error branches, so subscribers have to check
                    // ErrorCode before they read Data.
                    OnGetRokuChannelsCompleted(sender,
                                               new JsonPostResponseEventArgs<RokuFavoriteChannelResult>
                                               {
                                                   ErrorCode = remoteResponse.Code
                                               });
                }
            }
            else
            {
                // The second argument to JsonToType is false here and in GetAllMetadataCompleted.
                // Data may still carry a non-success Code, so subscribers should check ErrorCode
                // as well as Data.
                JsonPostResponse<RokuFavoriteChannelResult> rokuResult = 
                    JsonRemoteResponseParser.JsonToType<JsonPostResponse<RokuFavoriteChannelResult>>(strGetRokuChannels, false);
                OnGetRokuChannelsCompleted(sender,
                                              new JsonPostResponseEventArgs<RokuFavoriteChannelResult>
                                                  {
                                                      Data = rokuResult.Data,
                                                      ErrorCode = rokuResult.Code
                                                  });
            }
        }

        /// <summary>
        /// Asks the hub to switch deviceId to channelId. Group is sent as given, with no null or
        /// empty check, and the outcome is raised through OnChangeChannelCompleted.
        /// </summary>
        public void ChangeChannel(long deviceId, long channelId, List<ChannelGroup> group)
        {
            // There is no argument check here. Any deviceId and channelId, zero or negative
            // included, is staged and sent unchanged, so validation rests with the caller and the
            // hub.
            if (RemoteCommunicator.Operating == false)
            {
                ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service, SubType.Rest,
                                     new NameValuePair[]
                                         {
                                             new NameValuePair
                                                 {
                                                     Name = "Comment",
                                                     Value = "HBusCommunicator:ChangeChannel"
                                                 }
                                         });
                // Built fresh on each run from the three arguments, so no earlier channel change
                // leaks into this one.
                ChangeChannelRequest request = new ChangeChannelRequest();
                request.DeviceId = deviceId;
                request.ChannelId = channelId;
                // The list is assigned as the same reference the caller passed, so whatever it
                // holds when SetJsonRequest reads it is what gets staged.
                request.Group = group;
                // Staged before the ActiveUnit check, in the same order as GetRokuChannels.
                SetJsonRequest(cmdChangeChannels, request, hbusDefaultTimeOut);
                // A missing unit reports through ChangeChannelCompleted with the disconnected
                // error, so even a change that was never sent raises OnChangeChannelCompleted when
                // a subscriber exists.
                if (RemoteCommunicator.ActiveUnit == null)
                {
                    ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service, SubType.Rest,
                                         new NameValuePair[]
                                             {
                                                 new NameValuePair
                                                     {
                                                         Name = "Comment",
                                                         Value = "HBusCommunicator:ChangeChannel"
                                                     }, new NameValuePair
                                                            {
                                                                Name = "Error",
                                                                Value = "Remote disconnected"
                                                            }
                                             });
                    // Only Error is set on the args, with DS_REMOTE_DISCONNECTED_ERROR_CODE as its
                    // message. How that becomes reply text is up to GetJsonData.
                    DesktopServiceEventArgs dsEvent = new DesktopServiceEventArgs();
                    dsEvent.Error = new Exception(DS_REMOTE_DISCONNECTED_ERROR_CODE);
                    ChangeChannelCompleted(this, dsEvent);
                }
                else
                {
                    // Subscribe first, then post. ChangeChannelCompleted detaches itself again.
                    RemoteCommunicator.SimplePostResponseCompleted += ChangeChannelCompleted;
                    // Posted as HBusOperationType.ChangeChannels. The post and its handler are
                    // tied together only by timing on the shared event, which is why each handler
                    // detaches itself on its first call.
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.ChangeChannels);
                }
            }
            else
            {
                // Queue-time entry. The delegate writes the plain ChangeChannel entry when it
                // runs, so two entries mark one deferred change.
                ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service, SubType.Rest,
                                     new NameValuePair[]
                                         {
                                             new NameValuePair
                                                 {
                                                     Name = "Comment", Value = "HBusCommunicator:ChangeChannel deferred execution"
                                                 }
                                         });
                // Deferred copy of the immediate branch, with the same captured deviceId,
                // channelId and group.
                DeferredExecutionManager.Execute(delegate
                                                     {
                                                         ClientSideLogger.Log(TargetOperation.Operating,
                                                                              UserEventType.Input, TargetType.Service,
                                                                              SubType.Rest,
                                                                              new NameValuePair[]
                                                                                  {
                                                                                      new NameValuePair
                                                                                          {
                                                                                              Name = "Comment",
                                                                                              Value =
                                                                                                  "HBusCommunicator:ChangeChannel"
                                                                                          }
                                                                                  });
                                                         ChangeChannelRequest request = new ChangeChannelRequest();
                                                         request.DeviceId = deviceId;
                                                         request.ChannelId = channelId;
                                                         // group is captured by reference, so any changes the
                                                         // caller makes to that list before the delegate runs
                                                         // are what end up staged for the hub.
                                                         request.Group = group;
                                                         SetJsonRequest(cmdChangeChannels, request, hbusDefaultTimeOut);
                                                         // ActiveUnit is read at run time, not when the
                                                         // change was queued, so the disconnected branch
                                                         // reflects the remote's state when the request is
                                                         // actually due.
                                                         if (RemoteCommunicator.ActiveUnit == null)
                                                         {
                                                             ClientSideLogger.Log(TargetOperation.Operating,
                                                                                  UserEventType.Input,
                                                                                  TargetType.Service, SubType.Rest,
                                                                                  new NameValuePair[]
                                                                                      {
                                                                                          new NameValuePair
                                                                                              {
                                                                                                  Name = "Comment",
                                                                                                  Value =
                                                                                                      "HBusCommunicator:ChangeChannel"
                                                                                              }, new NameValuePair
                                                                                                     {
                                                                                                         Name = "Error",
                                                                                                         Value =
                                                                                                             "Remote disconnected"
                                                                                                     }
                                                                                      });
                                                             DesktopServiceEventArgs dsEvent =
                                                                 new DesktopServiceEventArgs();
                                                             dsEvent.Error = new Exception(DS_REMOTE_DISCONNECTED_ERROR_CODE);
                                                             // Called directly from inside the delegate, so the
                                                             // subscriber runs wherever DeferredExecutionManager
                                                             // runs the delegate.
                                                             ChangeChannelCompleted(this, dsEvent);
                                                         }
                                                         else
                                                         {
                                                             // Attached only now, for the same reason as in the
                                                             // deferred GetRokuChannels path: the shared event
                                                             // may carry other replies while this change waits.
                                                             RemoteCommunicator.SimplePostResponseCompleted +=
                                                                 ChangeChannelCompleted;
                                                             RemoteCommunicator.BeginSimplePostResponse(
                                                                 HBusOperationType.ChangeChannels);
                                                         }
                                                     }, CanExecuteDeferredAction);
            }
        }

        /// <summary>
        /// Raises OnChangeChannelCompleted with empty args in every branch, so subscribers cannot
        /// tell success from failure through the event. A failure code is visible only in the log
        /// entry written below.
        /// </summary>
        private void ChangeChannelCompleted(object sender, DesktopServiceEventArgs e)
        {
            // Detach before anything else, for the same reason as in GetRokuChannelsCompleted.
            RemoteCommunicator.SimplePostResponseCompleted -= ChangeChannelCompleted;

            // Written before the reply is read and before the subscriber check, so every reply and
            // every disconnected call leaves this entry, even with no subscriber.
            ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service,
                                 SubType.RemoteResponse,
                                 new NameValuePair[]
                                     {
                                         new NameValuePair
                                             {
                                                 Name = "Comment",
                                                 Value = "HBusCommunicator:ChangeChannelCompleted"
                                             }
                                     });

            // GetJsonData runs for every reply here, including when the subscriber check below
            // then returns at once.
            string strChangeChannel = GetJsonData(e);

            if (OnChangeChannelCompleted == null)
                return;

            // The reply text decides the shape. Error-shaped text goes to the envelope branch, and
            // anything else is treated as success without being parsed.
            if (strChangeChannel.HasError())
            {
                // Only the Code is kept from the envelope. Its Data, which
                // GetRokuChannelsCompleted reads for a SUCCESS Code, is not looked at here.
                int code = DeSerializeUnitResponse(strChangeChannel).Code;
                // The branch decides only the logging. A SUCCESS Code raises the event and logs
                // nothing, while any other Code raises the same empty args and then logs the code
                // and the raw reply text.
                if (code == JsonPostResponse<JsonPostResponseError>.SUCCESS)
                {
                    OnChangeChannelCompleted(sender,
                                               new JsonPostResponseEventArgs<string>
                                               {
                                               });
                }
                else
                {
                    OnChangeChannelCompleted(sender,
                                               new JsonPostResponseEventArgs<string>
                                               {
                                               });
                    // Logged after the event is raised, so an exception thrown by a subscriber
                    // skips this log entry.
                    ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service,
                        SubType.RemoteResponse,
                        new NameValuePair[]
                                     {
                                         new NameValuePair
                                             {
                                                 // The keys are "Error Code" and "Response :", colon
                                                 // included. GetAllMetadataCompleted logs "Response"
                                                 // without the colon, so a log search across both
                                                 // operations needs both keys.
                                                 Name = "Error Code",
                                                 Value =code.ToString()
                                             },
                                             new NameValuePair
                                             {
                                                 Name = "Response :",
                                                 Value =strChangeChannel
                                             }
                                     });
                }
            }
            else
            {
                JsonPostResponseEventArgs<string> jsonPostEvent = new JsonPostResponseEventArgs<string>();

                // Fresh empty args for a reply without an error. Data stays unset even though the
                // type parameter is string.
                OnChangeChannelCompleted(sender, jsonPostEvent);
            }
        }

        /// <summary>
        /// Requests device metadata. isAll defaults to true and is sent as the all field. The
        /// result is raised through OnGetAllMetadataCompleted.
        /// </summary>
        public void GetAllMetadata(long deviceId, bool isAll = true)
        {
            // The same three paths as the other operations, immediate, disconnected and deferred,
            // with deviceId and isAll as the only inputs. Neither input is validated here.
            if (RemoteCommunicator.Operating == false)
            {
                ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service, SubType.Rest,
                                     new NameValuePair[]
                                         {
                                             new NameValuePair
                                                 {
                                                     Name = "Comment",
                                                     Value = "HBusCommunicator:GetAllMetadata"
                                                 }
                                         });
                // The initializer sends both values as given. For example, GetAllMetadata(42)
                // stages deviceId 42 with all true, and GetAllMetadata(42, false) stages all
                // false.
                GetAllMetadataRequest request = new GetAllMetadataRequest
                    {
                        deviceId = deviceId,
                        all = isAll
                    };
                // Staged before the ActiveUnit check, matching the other operations.
                SetJsonRequest(cmdGetAllMetadata, request, hbusDefaultTimeOut);
                if (RemoteCommunicator.ActiveUnit == null)
                {
                    ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service, SubType.Rest,
                                         new NameValuePair[]
                                             {
                                                 new NameValuePair
                                                     {
                                                         Name = "Comment",
                                                         Value = "HBusCommunicator:GetAllMetadata"
                                                     },                                                 new NameValuePair
                                                     {
                                                         Name = "Error",
                                                         Value = "Remote disconnected"
                                                     }
                                             });
                    DesktopServiceEventArgs dsEvent = new DesktopServiceEventArgs();
                    dsEvent.Error = new Exception(DS_REMOTE_DISCONNECTED_ERROR_CODE);
                    // A direct call on the caller's thread, so a metadata subscriber runs before
                    // GetAllMetadata returns.
                    GetAllMetadataCompleted(this, dsEvent);
                }
                else
                {
                    // Subscribe before posting. GetAllMetadataCompleted unsubscribes itself.
                    RemoteCommunicator.SimplePostResponseCompleted += GetAllMetadataCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.GetAllMetadata);
                }
            }
            else
            {
                // Queue-time entry with the deferred execution suffix. The delegate logs the plain
                // GetAllMetadata entry when it runs.
                ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service, SubType.Rest,
                                     new NameValuePair[]
                                         {
                                             new NameValuePair
                                                 {
                                                     Name = "Comment",
                                                     Value = "HBusCommunicator:GetAllMetadata deferred execution"
                                                 }
                                         });
                // Deferred copy of the immediate branch, capturing deviceId and isAll.
                DeferredExecutionManager.Execute(delegate
                                                     {
                                                         ClientSideLogger.Log(TargetOperation.Operating,
                                                                              UserEventType.Input, TargetType.Service,
                                                                              SubType.Rest,
                                                                              new NameValuePair[]
                                                                                  {
                                                                                      new NameValuePair
                                                                                          {
                                                                                              Name = "Comment",
                                                                                              Value =
                                                                                                  "HBusCommunicator:GetAllMetadata"
                                                                                          }
                                                                                  });
                                                         // deviceId and isAll are captured parameters, so the
                                                         // delegate stages the same pair the caller passed,
                                                         // however late it runs.
                                                         GetAllMetadataRequest request = new GetAllMetadataRequest
                                                             {
                                                                 deviceId = deviceId,
                                                                 all = isAll
                                                             };
                                                         SetJsonRequest(cmdGetAllMetadata,request,hbusDefaultTimeOut);
                                                         // The unit is checked at run time, so a remote that
                                                         // disconnected while the request was queued still
                                                         // reaches GetAllMetadataCompleted, with the
                                                         // synthetic error instead of a reply.
                                                         if (RemoteCommunicator.ActiveUnit == null)
                                                         {
                                                             ClientSideLogger.Log(TargetOperation.Operating,
                                                                                  UserEventType.Input,
                                                                                  TargetType.Service, SubType.Rest,
                                                                                  new NameValuePair[]
                                                                                      {
                                                                                          new NameValuePair
                                                                                              {
                                                                                                  Name = "Comment",
                                                                                                  Value =
                                                                                                      "HBusCommunicator:GetAllMetadata"
                                                                                              },
                                                                                              new NameValuePair
                                                                                                  {
                                                                                                      Name = "Error",
                                                                                                      Value =
                                                                                                          "Remote disconnected"
                                                                                                  }
                                                                                      });
                                                             DesktopServiceEventArgs dsEvent =
                                                                 new DesktopServiceEventArgs();
                                                             dsEvent.Error = new Exception(DS_REMOTE_DISCONNECTED_ERROR_CODE);
                                                             GetAllMetadataCompleted(this, dsEvent);
                                                         }
                                                         else
                                                         {
                                                             // Attached at run time, so an earlier reply on the
                                                             // shared event cannot reach this handler before its
                                                             // own request is posted.
                                                             RemoteCommunicator.SimplePostResponseCompleted +=
                                                                 GetAllMetadataCompleted;
                                                             RemoteCommunicator.BeginSimplePostResponse(
                                                                 HBusOperationType.GetAllMetadata);
                                                         }
                                                     }, CanExecuteDeferredAction);
            }
        }

        /// <summary>
        /// Maps the operation to its button command. Release and Hold pick their own command, and
        /// any other CommandOperationType value falls through to press. All three go through
        /// HBusOperationType.SendCommand.
        /// </summary>
        public void SendCommand(CommandOperationType operation, string commandName)
        {
            // Worked out once, outside both branches, so the deferred delegate captures the
            // already chosen command instead of the operation value.
            var requestOperation = operation == CommandOperationType.Release
                                    ? cmdControlButtonRelease
                                    : (operation == CommandOperationType.Hold
                                           ? cmdControlButtonHold
                                           : cmdControlButtonPress);
            // The Operating check comes after requestOperation is chosen, so the immediate and
            // deferred branches stage the same button command.
            if (RemoteCommunicator.Operating == false)
            {
                ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service, SubType.Rest,
                                     new NameValuePair[]
                                         {
                                             new NameValuePair
                                                 {
                                                     Name = "Comment",
                                                     Value = "HBusCommunicator:SendCommand"
                                                 }
                                         });
                // Only the command name goes into the request body. Whether it is a press, a hold
                // or a release is carried by the command passed to SetJsonRequest; for example,
                // Hold with a name stages cmdControlButtonHold with that name.
                SendCommandRequest request = new SendCommandRequest();
                request.Name = commandName;
                SetJsonRequest(requestOperation, request, hbusDefaultTimeOut);
                // With no unit, the send is reported through SendCommandCompleted instead of being
                // posted.
                if (RemoteCommunicator.ActiveUnit == null)
                {
                    ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service, SubType.Rest,
                                         new NameValuePair[]
                                             {
                                                 new NameValuePair
                                                     {
                                                         Name = "Comment", Value = "HBusCommunicator:SendCommand"
                                                     }, new NameValuePair
                                                            {
                                                                Name = "Error", Value = "Remote disconnected"
                                                            }
                                             });
                    DesktopServiceEventArgs dsEvent = new DesktopServiceEventArgs();
                    dsEvent.Error = new Exception(DS_REMOTE_DISCONNECTED_ERROR_CODE);
                    // SendCommandCompleted returns before reading the reply when no one listens,
                    // so a disconnected send with no subscriber leaves only log entries and raises
                    // nothing.
                    SendCommandCompleted(this, dsEvent);
                }
                else
                {
                    // Subscribe before posting. SendCommandCompleted unsubscribes itself.
                    RemoteCommunicator.SimplePostResponseCompleted += SendCommandCompleted;
                    // All three button kinds post as HBusOperationType.SendCommand, so the reply
                    // handler cannot tell a press, a hold and a release apart.
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.SendCommand);
                }
            }
            else
            {
                // The logged comment names ChangeChannel, so deferred button commands show up
                // under that label in the log.
                ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service, SubType.Rest,
                                     new NameValuePair[]
                                         {
                                             new NameValuePair
                                                 {
                                                     Name = "Comment",
                                                     Value = "HBusCommunicator:ChangeChannel deferred execution"
                                                 }
                                         });
                // Deferred copy of the immediate branch, capturing requestOperation and
                // commandName.
                DeferredExecutionManager.Execute(delegate
                                                     {
                                                         // At run time the entry is labelled SendCommand, so
                                                         // in the log a deferred button command shows the
                                                         // ChangeChannel label when queued and SendCommand
                                                         // when it runs.
                                                         ClientSideLogger.Log(TargetOperation.Operating,
                                                                              UserEventType.Input, TargetType.Service,
                                                                              SubType.Rest,
                                                                              new NameValuePair[]
                                                                                  {
                                                                                      new NameValuePair
                                                                                          {
                                                                                              Name = "Comment",
                                                                                              Value =
                                                                                                  "HBusCommunicator:SendCommand"
                                                                                          }
                                                                                  });
                                                         SendCommandRequest request = new SendCommandRequest();
                                                         // commandName together with the captured
                                                         // requestOperation rebuilds exactly the request the
                                                         // immediate branch would have staged.
                                                         request.Name = commandName;
                                                         SetJsonRequest(requestOperation, request, hbusDefaultTimeOut);
                                                         // A remote that is gone at run time reports through
                                                         // SendCommandCompleted, the same as on the immediate
                                                         // branch.
                                                         if (RemoteCommunicator.ActiveUnit == null)
                                                         {
                                                             ClientSideLogger.Log(TargetOperation.Operating,
                                                                                  UserEventType.Input,
                                                                                  TargetType.Service, SubType.Rest,
                                                                                  new NameValuePair[]
                                                                                      {
                                                                                          new NameValuePair
                                                                                              {
                                                                                                  Name = "Comment",
                                                                                                  Value =
                                                                                                      "HBusCommunicator:SendCommand"
                                                                                              }, new NameValuePair
                                                                                                     {
                                                                                                         Name = "Error",
                                                                                                         Value =
                                                                                                             "Remote disconnected"
                                                                                                     }
                                                                                      });
                                                             DesktopServiceEventArgs dsEvent =
                                                                 new DesktopServiceEventArgs();
                                                             dsEvent.Error = new Exception(DS_REMOTE_DISCONNECTED_ERROR_CODE);
                                                             SendCommandCompleted(this, dsEvent);
                                                         }
                                                         else
                                                         {
                                                             // Attached only when the delegate runs, which keeps
                                                             // this handler off the shared event while other
                                                             // operations finish.
                                                             RemoteCommunicator.SimplePostResponseCompleted +=
                                                                 SendCommandCompleted;
                                                             RemoteCommunicator.BeginSimplePostResponse(
                                                                 HBusOperationType.SendCommand);
                                                         }
                                                     }, CanExecuteDeferredAction);
            }
        }

        /// <summary>
        /// Like ChangeChannelCompleted, it raises empty args in every case, and a failure shows
        /// only in the log.
        /// </summary>
        private void SendCommandCompleted(object sender, DesktopServiceEventArgs e)
        {
            // Detached before the subscriber check below, so the early return there still leaves
            // the shared event free of this handler.
            RemoteCommunicator.SimplePostResponseCompleted -= SendCommandCompleted;

            ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service,
                                 SubType.RemoteResponse,
                                 new NameValuePair[]
                                     {
                                         new NameValuePair
                                             {
                                                 Name = "Comment",
                                                 Value = "HBusCommunicator:SendCommandCompleted"
                                             }
                                     });
            // Unlike the other handlers, this checks for a subscriber before reading the reply, so
            // with no subscriber GetJsonData is never called for e.
            if (OnSendCommandCompleted == null)
                return;

            string jsonData = GetJsonData(e);
            
            // A SUCCESS Code inside an error envelope is treated like a clean reply: empty args
            // and no log entry.
            if (jsonData.HasError())
            {
                // Only the envelope's Code is kept, and it goes to the log, never to subscribers.
                int code = DeSerializeUnitResponse(jsonData).Code;
                if (code == JsonPostResponse<JsonPostResponseError>.SUCCESS)
                {
                    OnSendCommandCompleted(sender,
                                               new JsonPostResponseEventArgs<string>
                                               {
                                               });
                }
                else
                {
                    OnSendCommandCompleted(sender,
                                               new JsonPostResponseEventArgs<string>
                                               {
                                               });
                    // Runs only after subscribers return, the same as in ChangeChannelCompleted.
                    ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service,
                        SubType.RemoteResponse,
                        new NameValuePair[]
                                     {
                                         new NameValuePair
                                             {
                                                 // The same keys as in ChangeChannelCompleted: "Error
                                                 // Code", and "Response :" with the colon.
                                                 Name = "Error Code",
                                                 Value =code.ToString()
                                             },
                                             new NameValuePair
                                             {
                                                 Name = "Response :",
                                                 Value =jsonData
                                             }
                                     });
                }
            }
            else
            {
                JsonPostResponseEventArgs<string> jsonPostEvent = new JsonPostResponseEventArgs<string>();

                // Replies without an error also raise fresh empty args, so subscribers learn only
                // that the send finished.
                OnSendCommandCompleted(sender, jsonPostEvent);
            }
        }

        /// <summary>
        /// Forwards an error-envelope code as ErrorCode. When that code is success, the detailed
        /// code in Data.ErrorCode is forwarded instead, and a failure code is also logged.
        /// </summary>
        private void GetAllMetadataCompleted(object sender, DesktopServiceEventArgs e)
        {
            // Detached first, as in the other three handlers, so this one-shot handler never sees
            // a later operation's reply.
            RemoteCommunicator.SimplePostResponseCompleted -= GetAllMetadataCompleted;

            ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service,
                                 SubType.RemoteResponse,
                                 new NameValuePair[]
                                     {
                                         new NameValuePair
                                             {
                                                 Name = "Comment",
                                                 Value = "HBusCommunicator:GetAllMetadataCompleted"
                                             }
                                     });

            // Read before the subscriber check, matching the channel-list and channel-change
            // handlers rather than SendCommandCompleted.
            string strGetAllMetadata = GetJsonData(e);

            if (OnGetAllMetadataCompleted == null)
                return;

            // Error-shaped replies carry no metadata, so Data stays at its default in both inner
            // branches.
            if (strGetAllMetadata.HasError())
            {
                // Parsed once. Its Code decides the branch, and for a SUCCESS Code its Data
                // supplies the forwarded ErrorCode.
                JsonPostResponse<JsonPostResponseError> metadataResponse = DeSerializeUnitResponse(strGetAllMetadata);
                int code = metadataResponse.Code;
                // For example, Code SUCCESS with Data.ErrorCode 17 gives subscribers ErrorCode 17
                // and writes no log entry. Any other Code is forwarded as it is and then logged
                // with the raw reply.
                if (code == JsonPostResponse<JsonPostResponseError>.SUCCESS)
                {
                    OnGetAllMetadataCompleted(sender,
                                               new JsonPostResponseEventArgs<HBus.Dtos.GetAllMetaDataResult>
                                               {
                                                   ErrorCode = metadataResponse.Data.ErrorCode
                                               });
                }
                else
                {
                    OnGetAllMetadataCompleted(sender,
                                               new JsonPostResponseEventArgs<HBus.Dtos.GetAllMetaDataResult>
                                               {
                                                   ErrorCode = code
                                               });
                    // Logged after subscribers return. Calling ToString on a string returns the
                    // same text, so the reply is logged exactly as received.
                    ClientSideLogger.Log(TargetOperation.Operating, UserEventType.Input, TargetType.Service,
                        SubType.RemoteResponse,
                        new NameValuePair[]
                                     {
                                         new NameValuePair
                                             {
                                                 Name = "Error Code",
                                                 Value =code.ToString()
                                             },
                                             new NameValuePair
                                             {
                                                 Name = "Response",
                                                 Value =strGetAllMetadata.ToString()
                                             }
                                     });
                }
            }
            else
            {
                // Data and Code are both taken from the parsed envelope, so a non-success Code can
                // arrive alongside Data.
                JsonPostResponse<HBus.Dtos.GetAllMetaDataResult> jsonPostResponse =
                    JsonRemoteResponseParser.JsonToType<JsonPostResponse<HBus.Dtos.GetAllMetaDataResult>>(strGetAllMetadata, false);
                OnGetAllMetadataCompleted(sender,
                                           new JsonPostResponseEventArgs<HBus.Dtos.GetAllMetaDataResult>
                                           {
                                               Data = jsonPostResponse.Data,
                                               ErrorCode = jsonPostResponse.Code
                                           });
            }
        }
    }
}
