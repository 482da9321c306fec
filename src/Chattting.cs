/*
 * Sends chat messages to the game server, either typed into an input field or picked from a row of
 * predefined phrase buttons, and clears the input afterwards. Start gathers the phrase buttons in
 * child order. SubmitMessage is the shared send path: it re-enables every button, sends the stored
 * message through TeenPattiServer and empties the input field. After a predefined send, the
 * clicked phrase button stays disabled until the next send. SendMessageFromTextField sends
 * directly and then hides the chat page through Displayer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Chattting : MonoBehaviour
{
    string message;
    public GameObject parentOfChatButtons;
    List<Button> listOfButtons;
    void Start()
    {
        if (parentOfChatButtons != null)
        {
            listOfButtons = new List<Button>();
            // Buttons are added in child order, so a button's list index equals its sibling index,
            // which OnClickPreDefinedChat relies on when skipping the clicked one.
            for (int i = 0; i < parentOfChatButtons.transform.childCount; i++)
                listOfButtons.Add(parentOfChatButtons.transform.GetChild(i).GetComponent<Button>());
            transform.FindChild("BG/InputField").GetComponent<InputField>().keyboardType = TouchScreenKeyboardType.NamePhonePad;
        }
    }

    public void CompleteTypingMessage(GameObject textGameObject)
    {
        message = textGameObject.GetComponent<Text>().text;
        SubmitMessage();
    }

    public void OnClickPreDefinedChat(Text textField)
    {
        this.message = textField.text;
        // SubmitMessage re-enables every button, so it runs before the used one is disabled.
        SubmitMessage();

        textField.transform.parent.GetComponent<Button>().interactable = false;
        // Example: clicking the phrase whose button is sibling 2 leaves index 2 disabled and sets
        // every other button interactable.
        for (int i = 0; i < listOfButtons.Count; i++)
        {
            if (i == textField.transform.parent.GetSiblingIndex())
                continue;
            listOfButtons[i].interactable = true;
        }
    }

    void SubmitMessage()
    {
        for (int i = 0; i < listOfButtons.Count; i++)
        {
            listOfButtons[i].interactable = true;
        }
        TeenPattiServer.instance.SendMessage(message);
        transform.GetChild(0).GetChild(0).GetComponent<InputField>().text = string.Empty;

    }

    public void CloseChatPanel()
    {
        gameObject.SetActive(false);
        transform.GetChild(0).GetChild(0).GetComponent<InputField>().text = string.Empty;
    }

    public void SendMessageFromTextField(Text message)
    {
        TeenPattiServer.instance.SendMessage(message.text);
        transform.GetChild(0).GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().text = string.Empty;
        var chatpage = Displayer.Instance.GetTargetViewer(typeof(ChatPage)) as ChatPage;
        chatpage.virtualkeyboard.gameObject.SetActive(false);
        Displayer.Instance.Hide(typeof(ChatPage));
    }

    public void keyBoardEditFieldHide()
    {
        TouchScreenKeyboard.hideInput = true;
        TouchScreenKeyboard.Open("",TouchScreenKeyboardType.EmailAddress);
    }

}
