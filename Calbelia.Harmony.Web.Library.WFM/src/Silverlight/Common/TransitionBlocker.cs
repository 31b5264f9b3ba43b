/*
 * Counts down a fixed number of transitions. When the last one reports, it runs every queued
 * completion action, publishes ViewTransitionCompleted and resumes the UI. SetTransitionBlocker
 * must be called first, because it sets the count, creates the action list and suspends the UI.
 */
using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Library.WFM.Core.Messages;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Constants;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.Common
{
    /// <summary>
    /// Transition blocker used to prevent Transition completed untill all transitions are completed
    /// </summary>
    public class TransitionBlocker
    {
        /// <summary>
        /// Number of transitions still outstanding; the final step runs only when this reaches
        /// exactly zero.
        /// </summary>
        private int m_transitions;

        private bool IsRunningTransition;

        private List<Action> TransitionCompleteActions;

        private object m_locker = new object();

        public TransitionBlocker()
        {
        }

        public void SetTransitionBlocker(int numberOfTransitions)
        {
            m_transitions = numberOfTransitions;
            TransitionCompleteActions = new List<Action>();

            IsRunningTransition = true;
            UIStateHelper.SuspendUI(CursorState.None);
        }

        public void TransitionCompleted(Action completeAction)
        {
            // The lock stops concurrent completions from losing a decrement or both running the
            // final step.
            lock (m_locker)
            {
                // Actions are queued, not run, until the final transition; e.g. with a count of 3,
                // the first two calls only queue, and the third runs all three actions in arrival
                // order.
                TransitionCompleteActions.Add(completeAction);
                m_transitions--;

                if (m_transitions == 0)
                {
                    IsRunningTransition = false;
                    RunAllCompleteActions();
                    Messenger.Publish(new ViewTransitionCompleted());
                    UIStateHelper.ResumeUI();
                }

            }

        }

        private void RunAllCompleteActions()
        {
            foreach (Action currentAction in TransitionCompleteActions)
                currentAction();
        }

    }
}
