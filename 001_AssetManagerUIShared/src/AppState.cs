/*
 * Holds the selected color and raises OnSearch after each SetColor call so that subscribers can
 * read the new value.
 */
using System;

namespace AssetManagerUI.Shared
{
    public class AppState
    {
        public string SelectedColor { get; private set; }

        public event Action OnSearch;

        public void SetColor(string color)
        {
            SelectedColor = color;
            NotifyStateChanged();
        }

        private void NotifyStateChanged() => OnSearch?.Invoke();
    }
}
