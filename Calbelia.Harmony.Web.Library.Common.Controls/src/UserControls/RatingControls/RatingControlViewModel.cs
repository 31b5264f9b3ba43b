/*
 * Holds the state behind the rating control: a zero-based selected index, the comment, the chosen
 * category and whether the comment box shows. Picking a rating of 1 or 2 opens the comment box and
 * delays saving. Higher ratings are saved at once through AccountManager.AddSetupRatingAsync. When
 * the save succeeds, the rating is stored in GlobalState.Account.LastSetupRating and the box is
 * cleared. Activated reads that stored value back, with 0 meaning no rating.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RatingControls.Resources;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RatingControls
{
  /// <summary>
  /// Key holds a SetupRatingCommentCategoryType member name, which SaveRatings parses back.
  /// Category holds the display text.
  /// </summary>
  public class CommentCategory
  {
    public CommentCategory( string key , string category )
    {
      Category = category;
      Key = key;
    }
    public string Key { get; set; }
    public string Category { get; set; }
  }
}

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RatingControls.ViewModels
{
  public class RatingControlViewModel : ViewModel
  {
    /// <summary>
    /// Ratings at or below this value, 1 and 2, open the comment box instead of saving right away.
    /// </summary>
    protected const int CommentBoxMinimumRating = 2;

     private string m_Comment = string.Empty;
    [Inject]
    public IWebAccountManager AccountManager { get; set; }
    /// <summary>
    /// Zero-based; the rating that is sent and stored is this index plus one.
    /// </summary>
    private int? m_SelectedRatingIndex = null;
    private string m_ComboPrompt = Resources.RatingControl.CategoryDropdown_Title;
    private bool m_CommentBoxVisibility;
    private bool m_IsValidSend;
    public int? SelectedRatingIndex
    {
      get
      {
        return m_SelectedRatingIndex;
      }
      set
      {
        // Null is ignored, so the setter cannot clear the selection. Setting the same value again
        // is also ignored, so picking the same star does not save twice.
        if ( m_SelectedRatingIndex != value && value != null )
        {
          m_SelectedRatingIndex = value;
          // Example: index 1 gives rating 2, which is at most 2, so the box shows and nothing is
          // saved yet. Index 3 gives rating 4, so the box hides and SaveRatings runs.
          CommentBoxVisibility = m_SelectedRatingIndex + 1 <= CommentBoxMinimumRating;
          // Clears any category and comment left over from an earlier rating.
          ResetCommentBox();
          if ( m_SelectedRatingIndex + 1 > CommentBoxMinimumRating )
          {
            SaveRatings();
          }

          RaisePropertyChanged( "SelectedRatingIndex" );
        }
      }
    }

    public string Comment
    {
      get
      {
        return m_Comment;
      }
      set
      {
        if ( m_Comment != value )
        {
          m_Comment = value;
          RaisePropertyChanged( "Comment" );
          // Re-checked here as well, although validity depends only on the category; an empty
          // comment can still be sent.
          CheckValdation();
        }
      }
    }

    public bool IsValidSend
    {
      get
      {
        return  m_IsValidSend;
      }
      set
      {
        m_IsValidSend = value;
        RaisePropertyChanged( "IsValidSend" );
      }
    }

    public bool CommentBoxVisibility 
    { 
      get
      {
        return m_CommentBoxVisibility;
      }
      set
      {
        m_CommentBoxVisibility = value;
        RaisePropertyChanged( "CommentBoxVisibility" );
      }
    }

    List<CommentCategory> m_CategoryList;
    public List<CommentCategory> CategoryList
    {
      get
      {
        if ( m_CategoryList == null )
        {
          // The keys come from enum member names, so the Enum.Parse in SaveRatings maps them back.
          // The list is built once, on first read.
          m_CategoryList = new List< CommentCategory>() {new CommentCategory(SetupRatingCommentCategoryType.OnlineSetup.ToString(), Resources.RatingControl.OnlineSetup ), 
          new CommentCategory( SetupRatingCommentCategoryType.RemoteControlDesign.ToString(), Resources.RatingControl.RemoteControlDesign ), 
          new CommentCategory(SetupRatingCommentCategoryType.ControlOfDevices.ToString(), Resources.RatingControl.ControlOfDevices ),
          new CommentCategory(SetupRatingCommentCategoryType.CustomerService.ToString(), Resources.RatingControl.CustomerService ),
          new CommentCategory(SetupRatingCommentCategoryType.Documentation.ToString(), Resources.RatingControl.Documentation ),
          new CommentCategory(SetupRatingCommentCategoryType.Other.ToString(), Resources.RatingControl.Other )}; 

        }
        return m_CategoryList;
      }
    }

    private CommentCategory m_SelectedCategory;
    public CommentCategory SelectedCategory
    {
      get { return m_SelectedCategory; }
      set 
      {
        if ( m_SelectedCategory != value )
        { 
          m_SelectedCategory = value; 
          CheckValdation();
          RaisePropertyChanged( "SelectedCategory" );
        }
      }
    }

    public string ComboPrompt 
    {
      get
      {
        return m_ComboPrompt;
      }
      set
      {
        if ( m_ComboPrompt != value )
        {
          m_ComboPrompt = value;
          RaisePropertyChanged( "ComboPrompt" );
        }
      }
    }

    protected override void Activated()
    {
      base.Activated();
      // Init ratings
      m_SelectedRatingIndex = GlobalState.Account.LastSetupRating == 0 ? ( int? ) null : GlobalState.Account.LastSetupRating - 1;
      RaisePropertyChanged( "SelectedRatingIndex" );

      CommentBoxVisibility = false;
    }

    protected void CheckValdation()
    {
      // Sending is allowed only once a category is chosen.
      IsValidSend = SelectedCategory != null;
    }

    public void SaveRatings()
    {
      if(SelectedCategory != null)
      {
        // The key is parsed case-insensitively. The rating goes out as a byte; for example, index
        // 4 is sent as 5.
        AccountManager.AddSetupRatingAsync( ( byte )(SelectedRatingIndex + 1), Comment, ( SetupRatingCommentCategoryType )(Enum.Parse( typeof( SetupRatingCommentCategoryType ), SelectedCategory.Key, true )), AddSetupRating_Completed, null );
      }
      else
      {
        // Used when no category is chosen, as on the Cancel path.
        AccountManager.AddSetupRatingAsync( (byte)(SelectedRatingIndex + 1), Comment, SetupRatingCommentCategoryType.None, AddSetupRating_Completed, null );
      }
    }

    protected void AddSetupRating_Completed( ResponseData response )
    {
      // A failed or cancelled save leaves LastSetupRating and the comment box as they were.
      if ( response.Error == null && !response.Cancelled )
      {
        // Uses the index that is current when the response arrives.
        UpateState( SelectedRatingIndex + 1 );
        ResetCommentBox();
      }
    }

    protected void ResetCommentBox()
    {
      SelectedCategory = null;
      // Sets the field directly and raises the change itself, which skips the Comment setter's
      // validation call.
      m_Comment = string.Empty;
      RaisePropertyChanged( "Comment" );
      IsValidSend = false;
    }


    protected void UpateState( int? rating )
    {
      // Null is stored as 0, which Activated reads back as no rating.
      GlobalState.Account.LastSetupRating = rating == null ? ( byte )0 : ( byte )rating;
    }
  }
}
