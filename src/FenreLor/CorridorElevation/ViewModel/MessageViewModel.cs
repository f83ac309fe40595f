/*
 * Carries the text a message dialog shows: the constructor stores its argument in Content, whose
 * setter writes the field without SetProperty.
 */
using FenreLor.Core.BaseVM;
using FenreLor.Core.Commands;
using FenreLor.Core.Helpers;

namespace FenreLor.CorridorElevation.ViewModel
{
    public class MessageViewModel : BaseViewModel
    {

        private string _content;

        public string Content { get => _content; set => _content = value; }

        public MessageViewModel(string str)
        {
            Content = str;
        }
    }
}
