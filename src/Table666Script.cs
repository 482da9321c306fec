/*
 * Drives the panel for setting up a six-card table. On enable it shows the user's chips, taken
 * from WebServiceData and formatted, and refreshes the bet. onSlideGO maps the slider value to one
 * of eleven bet steps, shows the bet and five times the bet as the win amount, and keeps the step
 * index. OnTableCreated passes that index to Table6PattiGamePlayManagerScript.JoinARandomRoom as
 * the room type. Chip counts under one million get comma grouping, and larger counts are written
 * in lakhs and crores.
 */
using UnityEngine;
using UnityEngine.UI;

public class Table666Script : MonoBehaviour {
    public GameObject sliderBar;
    public Text betPriceTxt;
    public Text totalBetPrice;
    public Text yourChips;
    int index;
	// Use this for initialization
	void OnEnable () {
        yourChips.text = "You have $" + AddCommasOrConvertToLAndCr1(WebServiceData._webInstance.userJSON.userChips) + " Chips";
        // Called here so the bet text matches the slider's position whenever the panel opens.
        onSlideGO();
	}	
    public void onSlideGO()
    {
        float slideValue = sliderBar.GetComponent<Slider>().value;
        // A slider value of 1.05 or more matches no branch, so the bet shows 400 while index keeps
        // its previous value.
        long betValue = 400;
        // The first matching upper bound wins. For example, 0.35 fails 0.05, 0.1, 0.2 and 0.3 but
        // passes 0.4, giving a bet of 8000 and step 5.
        if (slideValue < 0.05)
        {
            betValue = 400;
            index = 1;
        }
        else if (slideValue < 0.1)
        {
            betValue = 1000;
            index = 2;
        }
        else if (slideValue < 0.2)
        {
            betValue = 2000;
            index = 3;
        }
        else if (slideValue < 0.3)
        {
            betValue = 4000;
            index = 4;
        }
        else if (slideValue < 0.4)
        {
            betValue = 8000;
            index = 5;
        }
        else if (slideValue < 0.5)
        {
            betValue = 16000;
            index = 6;
        }
        else if (slideValue < 0.6)
        {
            betValue = 32000;
            index = 7;
        }
        else if (slideValue < 0.7)
        {
            betValue = 64000;
            index = 8;
        }
        else if (slideValue < 0.8)
        {
            betValue = 8000;
            index = 9;
        }
        else if (slideValue < 0.9)
        {
            betValue = 100000;
            index = 10;
        }
        else if (slideValue < 1.05)
        {
            betValue = 500000;
            index = 11;
        }

        betPriceTxt.text = "$" + betValue;
        // For example, a bet of 8000 shows a win amount of $40000.
        totalBetPrice.text = "WIN Amount : $" + (betValue * 5);
        
    }
    public void OnTableCreated()
    {
        Table6PattiGamePlayManagerScript.instance.JoinARandomRoom(index);
    }

    public string AddCommasOrConvertToLAndCr1(long value)
    {
        string returnValue = string.Empty;
        // Values under one million go to comma grouping, and one million or more go to lakh/crore
        // notation.
        if (value < 1000000)
        {
            returnValue = addCommasToValue(value);
        }
        else
        {
            returnValue = convertToLacsAndCrores(value);
        }
        return returnValue;
    }

    /// <summary>
    /// Groups by thousands from the top quotient down, e.g. 1234567 gives the top quotient 1 and
    /// the groups 234, 567, so "1,234,567". Zero padding keeps 1005 as "1,005".
    /// </summary>
    string addCommasToValue(long value)
    {
        // Three slots are enough here: the caller only passes values under one million, which
        // produce at most two groups.
        int[] quotients = new int[3];
        int[] groups = new int[3];
        int count = 0;
        int index;
        string returnValue;
        if (value < 1000)
        {
            return value + string.Empty;
        }
        // Each pass splits off the lowest three digits. For example, 250000 gives quotient 250 and
        // group 0, so the result is "250,000". The (int) casts hold because the inputs stay below
        // one million.
        while (value >= 1000)
        {
            quotients[count] = (int)value / 1000;
            groups[count] = (int)value % 1000;
            value = (int)value / 1000;
            count++;
        }
        index = count - 1;
        // The last quotient is the leading digits, and the earlier quotients are not read.
        returnValue = quotients[index] + string.Empty;
        for (int i = index; i >= 0; i--)
        {
            // The groups are padded to three digits, so 7 becomes ",007" and 42 becomes ",042".
            if (groups[i] == 0)
            {
                returnValue = returnValue + ",000";
            }
            else if (groups[i] < 10)
            {
                returnValue = returnValue + ",00" + groups[i];
            }
            else if ((groups[i] >= 10) && (groups[i] < 100))
            {
                returnValue = returnValue + ",0" + groups[i];
            }
            else
            {
                returnValue = returnValue + "," + groups[i];
            }
        }
        return returnValue;
    }


    /// <summary>
    /// Uses 1 lakh = 100,000 and 1 crore = 10,000,000 and rounds to two decimals. The caller
    /// reaches this method only at one million or more.
    /// </summary>
    string convertToLacsAndCrores(long value)
    {
        string returnValue = string.Empty;
        if (value < 1000000)
        {
            return value + "";
        }
        if (value < 10000000)
        {
            // For example, 1234567 / 100000 = 12.34567, which rounds to 12.35 and gives "12.35L".
            double tempvalue = value / 100000.0;
            tempvalue = System.Math.Round(tempvalue, 2);
            returnValue = tempvalue + "L";
        }
        else
        {
            // For example, 123456789 / 10000000 = 12.3456789, which rounds to 12.35 and gives
            // "12.35Cr".
            double tempvalue = value / 10000000.0;
            tempvalue = System.Math.Round(tempvalue, 2);
            // Crore counts from 100,000 up to just under ten million are shown as lakh crores. For
            // example, 2,000,000,000,000 is 200000 Cr, which becomes "2L Cr".
            if (tempvalue > 99999 && tempvalue < 10000000)
            {
                tempvalue = tempvalue / 100000;
                tempvalue = System.Math.Round(tempvalue, 2);
                returnValue = tempvalue + "L Cr";
            }
            else
            {
                returnValue = tempvalue + "Cr";
            }
        }

        return returnValue;
    }
}
