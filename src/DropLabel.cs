/*
 * A label that accepts files dragged onto it. It offers a copy effect only while the dragged data
 * carries a file list. On drop it stores the paths and raises OnDropped, so a subscriber can then
 * read FileNames.
 */
using System.Windows.Forms;

namespace VALVOBEX.QuickReport
{
    class DropLabel :Label
    {
        //OnDropped delegate.
        public delegate void DroppedEventHandler(object sender);

        //OnDropped event.
        public event DroppedEventHandler OnDropped;

        /// <summary>
        /// Holds the paths from the most recent drop. It is null until the first drop and is
        /// replaced on each later drop.
        /// </summary>
        private string[] fileNames;
        public string[] FileNames
        {
            get { return fileNames; }
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);
            if (drgevent.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                drgevent.Effect = DragDropEffects.Copy;
            }
            else
            {
                drgevent.Effect = DragDropEffects.None;
            }
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            // Unlike OnDragEnter, this leaves Effect unchanged when no file list is present, so
            // the effect set on enter is kept.
            if (drgevent.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                drgevent.Effect = DragDropEffects.Copy;
            }
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            if (drgevent.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                fileNames = (string[])drgevent.Data.GetData(DataFormats.FileDrop);
                if (OnDropped != null)
                {
                    OnDropped(this);
                }
            }
        }
    }
}
