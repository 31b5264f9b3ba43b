/*
 * Builds security questions by reflecting over the SecurityQuestions resource class, where each
 * string property gives the question text as its value and the key as its name. One method lists
 * all the questions sorted by text, one finds a question's text from its key, and one gives the
 * name of the QuestionSelect property as the default key. Equality and hashing of a question
 * depend only on its key.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Calbelia.Harmony.Web.Library.Providers.Resources;
using Array = System.Array;


namespace Calbelia.Harmony.Web.Library.Providers
{
  public static class SecurityQuestionsProvider
  {
    public static List<SecurityQuestion> GetSecurityQuestions()
    {
        var questions = new List<SecurityQuestion>();
        PerformOperationOnEachSecurityQuestion((SecurityQuestion secretQuestion) =>
            {
                questions.Add(secretQuestion);
            });

        // The order comes from the question text, not the key.
        questions.Sort(new SecretQuestionComparer());
        
        return questions;
    }

    private static void PerformOperationOnEachSecurityQuestion(Action<SecurityQuestion> action)
    {
        // Every static string property of the resource class (its designer makes them internal)
        // becomes a question, keyed by
        // its property name. The type check drops non-string members such as the resource manager
        // and culture.
        var properties = typeof(SecurityQuestions).GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        foreach (var p in properties)
        {
            if (p.PropertyType == typeof(string))
            {
                // For a static property, the target passed to GetValue is ignored.
                SecurityQuestion q = new SecurityQuestion(p.GetValue(typeof(SecurityQuestions), null).ToString(), p.Name);
                action(q);
            }
        }
    }

    public static string GetDefultSecurityQuestionKey()
    {
        return typeof(SecurityQuestions).GetProperty("QuestionSelect", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Name;
    }

    public static string GetQuestionFromKey(string key)
    {
        // The empty string is returned when no key matches.
        string question = string.Empty;
        PerformOperationOnEachSecurityQuestion((SecurityQuestion secretQuestion) =>
        {
            // The match is exact and case-sensitive.
            if (secretQuestion.Key.Equals(key))
            {
                question = secretQuestion.Question;
            }
        });

        return question;
    }
  }

  public class SecurityQuestion
  {
      public SecurityQuestion(string question, string key)
      {
          Question = question;
          Key = key;
      }

      public override bool Equals(object obj)
      {
          SecurityQuestion other = obj as SecurityQuestion;
          if (other == null)
          {
              return false;
          }

          // Two questions with the same key but different text count as equal.
          return Key.Equals(other.Key);
      }

      public override int GetHashCode()
      {
          return Key.GetHashCode();
      }

      public string Question { get; set; }
      public string Key { get; set; }
  }

  public class SecretQuestionComparer : IComparer<SecurityQuestion>
  {
      public int Compare(SecurityQuestion x, SecurityQuestion y)
      {
          // CompareTo uses the current culture's string ordering.
          return x.Question.CompareTo(y.Question);
      }
  }
}
