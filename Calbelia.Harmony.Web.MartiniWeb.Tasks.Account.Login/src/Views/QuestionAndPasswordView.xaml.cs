/*
 * Drives a form that resets a password by answering a security question. Before any check, the
 * Next handler pushes both password boxes and the answer box into their bindings, then asks the
 * view model to validate. If the input is valid, it asks the view model to update the password.
 * The Next button's ActionCompleted is called whether or not the update call is made. A failure
 * event from the view model opens a popup, whose button closes it and sets the model's Status back
 * to None. Each input also pushes its binding when it loses focus, and the password boxes reject
 * the space key.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels;
using Calbelia.Harmony.Web.Library.WFM;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Views
{
    /// <summary>
    /// Question and Password view.
    /// Updates passowrd based on security question.
    /// </summary>
    public partial class QuestionAndPasswordView : View
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QuestionAndPasswordView"/> class.
        /// </summary>
        public QuestionAndPasswordView()
        {
            // The subscription on the next line assumes base.ViewModel is a
            // QuestionAndPasswordViewModel by this point; if it is not, the as-cast yields null
            // and the constructor throws.
            InitializeComponent();
            (base.ViewModel as QuestionAndPasswordViewModel).PasswordUpdateFailed += QuestionAndPasswordView_PasswordUpdateFailed;            
        }

        private void QuestionAndPasswordView_PasswordUpdateFailed(object sender, EventArgs e)
        {            
            PopupControl.OpenDialog();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Navigate("cancel");
        }

        private void ButtonNext_Click(object sender, RoutedEventArgs e)
        {
            // Pushes pending text into the view model first, so IsValid sees what the user just
            // typed even when no input has lost focus yet.
            RefreshAllBindings();

            if (((QuestionAndPasswordViewModel)this.ViewModel).IsValid())
            {
                //Service call
                (this.ViewModel as QuestionAndPasswordViewModel).UpdatePasswordBySecurityAnswer(() =>
                {
                    // Runs as the completion callback of the update call, so on the valid path the
                    // button is released only after the call reports back.
                    this.ButtonNext.ActionCompleted();
                });
            }
            else
            {
                this.ButtonNext.ActionCompleted();
            }

        }

        private void RefreshAllBindings()
        {
            RefreshNewPasswordBinding();
            RefreshRetypedNewPasswordBinding();
            RefreshSecurityAnswerBinding();
        }

        private void RefreshNewPasswordBinding()
        {
            changePassword_PasswordInput1.UpdateSource(true);

        }

        private void RefreshRetypedNewPasswordBinding()
        {
            changePassword_PasswordInput2.UpdateSource(true);

        }

        private void RefreshSecurityAnswerBinding()
        {
            securityAnswer.UpdateSource(true);

        }

        private void PasswordUpdateFailedButton_Click(object sender, RoutedEventArgs e)
        {
            PopupControl.CloseDialog();
            (this.ViewModel as QuestionAndPasswordViewModel).Status = UpdatePasswordStatus.None;
        }

        /// <summary>
        /// Refreshing on LostFocus keeps each field's value in the view model as soon as the user
        /// leaves that field.
        /// </summary>
        private void changePassword_PasswordInput1_LostFocus(object sender, RoutedEventArgs e)
        {
            RefreshNewPasswordBinding();
        }

        private void changePassword_PasswordInput2_LostFocus(object sender, RoutedEventArgs e)
        {
            RefreshRetypedNewPasswordBinding();
        }

        private void securityAnswer_LostFocus(object sender, RoutedEventArgs e)
        {
            RefreshSecurityAnswerBinding();
        }

        private void changePassword_PasswordInput_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking the space key as handled stops it from reaching the password box, so a space
            // cannot be typed into either password.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

    }
}
