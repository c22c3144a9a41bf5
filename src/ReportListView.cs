/*
 * Shows report pages as list items, each a ReportListViewItem with slots for a fixed number of IR
 * images and photos. SetTemplateInformation sets those per-page counts and must run before images
 * are added, because AddImages and its helpers divide by them and use them as slot counts. Files
 * dropped on empty space are split by ReportImageAssociator into IR-photo pairs and unpaired
 * images, then packed into new pages, while drops and drag feedback over an existing page are left
 * to that item. ItemCountChanged fires when AddImages changes the page count, and MoveUp and
 * MoveDown reorder the selected page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Valvobex.Reports;
using Valvobex.ThermaDrawing;

namespace VALVOBEX.QuickReport
{
    public class ReportListView : ListView
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Win32 list-view message ids used to read and write the extended style through
        /// SendMessageApi.
        /// </summary>
        public enum LVM
        {
            LVM_FIRST = 0x1000,
            LVM_SETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST + 54),
            LVM_GETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST + 55),
        }

        public enum LVS_EX
        {
            LVS_EX_BORDERSELECT = 0x8000,
            LVS_EX_DOUBLEBUFFER = 0x00010000,
        }

        /// <summary>
        /// Raised by AddImages only when the item count differs afterwards, with this list as
        /// sender.
        /// </summary>
        public delegate void ItemCountChangedEventHandler(object sender);

        public event ItemCountChangedEventHandler ItemCountChanged;

        /// <summary>
        /// how many IR images are there on each report page
        /// </summary>
        private int numIROnPage;  

        /// <summary>
        /// how many photos are there on each report page
        /// </summary>
        private int numPhotoOnPage = 0;

        public ReportListView()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the extended styles once the list has its window. Asking for Handle in the
        /// constructor would make the window before it has a parent, and Mono never moves such a
        /// window into its parent.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            LVS_EX lvsEx;
            // Reads the current extended style first so the two bits below are added to it instead
            // of replacing styles already set.
            lvsEx = (LVS_EX)DllImports.SendMessageApi(Handle,
                (UInt32)LVM.LVM_GETEXTENDEDLISTVIEWSTYLE,
                0, 0);

            lvsEx |= LVS_EX.LVS_EX_BORDERSELECT;
            lvsEx |= LVS_EX.LVS_EX_DOUBLEBUFFER;

            DllImports.SendMessageApi(Handle,
                (UInt32)LVM.LVM_SETEXTENDEDLISTVIEWSTYLE,
                0, (int)(lvsEx));
        }

        public void SetTemplateInformation(int irCount, int photoCount)
        {
            numIROnPage = irCount;
            numPhotoOnPage = photoCount;
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // Every item is cast to ReportListViewItem, so only such items may be added; each page
            // paints itself with the list's font.
            ReportListViewItem item = (ReportListViewItem)e.Item;
            item.DrawItem(e, this.Font);
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            // Only file drops are accepted, as a copy.
            if (drgevent.Data.GetDataPresent(DataFormats.FileDrop, false))
                drgevent.Effect = DragDropEffects.Copy;
            else drgevent.Effect = DragDropEffects.None;
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            if (drgevent.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                Point point = this.PointToClient(new Point(drgevent.X, drgevent.Y));
                ReportListViewItem item = (ReportListViewItem)GetItemAt(point.X, point.Y);
                // Over a page, the item decides the effect from the drag and its bounds; over
                // empty space a drop will add new pages.
                if (item != null)
                    drgevent.Effect = item.DragOver(this, drgevent, item.Bounds);
                else
                    drgevent.Effect = DragDropEffects.Copy;
            }
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            Point point = this.PointToClient(new Point(drgevent.X, drgevent.Y));
            ReportListViewItem item = (ReportListViewItem)GetItemAt(point.X, point.Y);
            
            // A drop on a page goes to that page whatever its data format; a file drop elsewhere
            // becomes new pages, with a wait cursor while AddImages runs.
            if (item != null)
            {
                item.Drop(this, drgevent, item.Bounds);
            }
            else if (drgevent.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                string[] fileNames = (string[])drgevent.Data.GetData(DataFormats.FileDrop);
                this.Cursor = Cursors.WaitCursor;
                AddImages(fileNames);
                this.Cursor = Cursors.Default;
            }
            this.Invalidate();
        }

        public void AddImages(string[] fileNames)
        {
            // Count before adding, compared at the end to decide whether to raise
            // ItemCountChanged.
            int count = Items.Count;
            ReportImageAssociator associator = new ReportImageAssociator(fileNames);
            List<ReportImageAssociator.AssociatedImages> associatedImagesList = associator.AssociatedImagesList;
            List<string> singleIrImagesList = associator.SingleIrImagesList;
            List<string> singlePhotoImagesList = associator.SinglePhotoImagesList;

            // special case when there are IR images only on the pages
            if (this.numPhotoOnPage == 0 )
            {
                // With no photo slots, each pair keeps only its IR image, which is appended after
                // the unpaired IR images and packed with them.
                foreach (ReportImageAssociator.AssociatedImages images in associatedImagesList)
                {
                    singleIrImagesList.Add(images.irImage);
                }
                AddIrOnly(singleIrImagesList);
            }
            else if (this.numIROnPage == 0)
            {
                // With no IR slots, each pair keeps only its photo, packed after the unpaired
                // photos.
                foreach (ReportImageAssociator.AssociatedImages images in associatedImagesList)
                {
                    singlePhotoImagesList.Add(images.photoImage);
                }
                AddPhotoOnly(singlePhotoImagesList);   
            }
            else
            {
                // Pairs fill pages first, then unpaired IR images and unpaired photos each get
                // pages of their own, so a page never mixes pairs with unpaired images.
                AddIRPhoto(associatedImagesList);
                AddIrOnly(singleIrImagesList);
                AddPhotoOnly(singlePhotoImagesList);
            }
            
            if (count != Items.Count && ItemCountChanged != null)
                ItemCountChanged(this);
        }

        private void AddIrOnly(List<string> singleIrImages)
        {
            // Pages needed, rounded up. Example: 5 images at 2 per page gives ceil(2.5) = 3 pages;
            // on the third page slot 1 stays empty because ncount has reached 5.
            int NumOfPages = (int)Math.Ceiling(1.0 * singleIrImages.Count / numIROnPage);
            int ncount = 0;
            for (int i = 0; i < NumOfPages; i++)
            {
                ReportListViewItem item = new ReportListViewItem(this.numIROnPage, this.numPhotoOnPage);
                for (int j = 0; j < numIROnPage; j++)
                {
                    if (ncount < singleIrImages.Count)
                        item.InsertImage(singleIrImages[ncount], j);
                    ncount++;
                }
                Items.Add(item);
            }
        }

        private void AddPhotoOnly(List<string> singlePhotos)
        {
            // Same packing as AddIrOnly, counted in photo slots.
            int NumOfPages = (int)Math.Ceiling(1.0 * singlePhotos.Count / numPhotoOnPage);
            int ncount = 0;
            for (int i = 0; i < NumOfPages; i++)
            {
                ReportListViewItem item = new ReportListViewItem(this.numIROnPage, this.numPhotoOnPage);
                for (int j = 0; j < numPhotoOnPage; j++)
                {
                    if (ncount < singlePhotos.Count)
                        item.InsertImage(singlePhotos[ncount], j);
                    ncount++;
                }
                Items.Add(item);
            }
        }

        private void AddIRPhoto(List<ReportImageAssociator.AssociatedImages> associatedImagesList)
        {
            // Pages are counted in IR slots; each pair fills one slot index j, with its IR image
            // and its photo both inserted at j.
            int NumOfPages = (int)Math.Ceiling(1.0 * associatedImagesList.Count / numIROnPage);
            int ncount = 0;
            for (int i = 0; i < NumOfPages; i++)
            {
                ReportListViewItem item = new ReportListViewItem(this.numIROnPage, this.numPhotoOnPage);
                for (int j = 0; j < numIROnPage; j++)
                {
                    if (ncount < associatedImagesList.Count)
                    {
                        item.InsertImage(associatedImagesList[ncount].irImage, j);
                        try
                        {
                            // If inserting the photo throws, the slot keeps only its IR image and
                            // packing continues.
                            item.InsertImage(associatedImagesList[ncount].photoImage, j);
                        }
                        catch
                        { }
                    }
                    ncount++;
                }
                Items.Add(item);
            }
        }

        public void MoveUp()
        {
            // Needs a selected item, since SelectedItems[0] throws otherwise; the first item
            // cannot move up.
            int index = this.SelectedItems[0].Index;
            if (index < 1)
                return;

            ReportListViewItem item = (ReportListViewItem)Items[index];
            Items.RemoveAt(index);
            Items.Insert(index-1, item);

            // The items are copied out, cleared and added back in their new order between
            // BeginUpdate and EndUpdate, so the control redraws only once.
            List<ReportListViewItem> newItemList = new List<ReportListViewItem>();
            foreach (ReportListViewItem I in this.Items)
            {
                newItemList.Add(I);
            }

            this.BeginUpdate();
            Items.Clear();
            foreach (ReportListViewItem I in newItemList)
            {
                Items.Add(I);
            }
            // Scrolls the moved page, now at index - 1, into view.
            EnsureVisible(index - 1);
            this.EndUpdate();
        }

        public void MoveDown()
        {
            int index = this.SelectedItems[0].Index;
            // The last item cannot move down.
            if (index < 0 || index >= this.Items.Count-1)
                return;

            ReportListViewItem item = (ReportListViewItem)Items[index];
            Items.RemoveAt(index);
            Items.Insert(index + 1, item);

            List<ReportListViewItem> newItemList = new List<ReportListViewItem>();
            foreach (ReportListViewItem I in this.Items)
            {
                newItemList.Add(I);
            }

            this.BeginUpdate();
            Items.Clear();
            foreach (ReportListViewItem I in newItemList)
            {
                Items.Add(I);
            }
           
            // Scrolls the moved page, now at index + 1, into view.
            EnsureVisible(index + 1);
            this.EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
