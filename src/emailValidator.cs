/*
 * Checks an email address against a case-insensitive pattern. Null or empty input returns false
 * without running the pattern.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class emailValidator : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
    public static bool IsValidEmail(string email)
    {
		string pattern =@"^[-a-zA-Z0-9][-.a-zA-Z0-9]*@[-.a-zA-Z0-9]+(\.[-.a-zA-Z0-9]+)*\.(com|edu|info|gov|int|mil|net|org|biz|name|museum|coop|aero|pro|tv|[a-zA-Z]{2})$";
        Regex reg = new Regex(pattern, RegexOptions.IgnoreCase);
        bool isValid = false;
        if (string.IsNullOrEmpty(email))
        {
            isValid = false;
        }
        else
        {
            isValid = reg.IsMatch(email);
        }
        return isValid;
    }
}
