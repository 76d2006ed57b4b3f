/*
 * Shows a banner that cycles through the advertising pictures for one location of a production.
 * LoadAll either starts downloading pictures at once or first waits for the advertising list to
 * load. The download runs as an AsyncTask whose body is LoadImages(AsyncTask, object). Downloaded
 * file paths collect in imagefiles, which the background task fills and the UI timer reads, both
 * under a lock on the list. The first finished download hands Start to the UI thread, which swaps
 * the waiting logo for the banner and starts the timer that rotates the images.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Syromex.AppFramework.Services;
using System.Collections.Generic;
using System.ComponentModel;
using Syromex.AppFramework.Tasks;
using Syromex.AppFramework.Foundation;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    [ToolboxItem(true)]
    public class AdvertisingBanner : GUserControl
    {
        /// <summary>
        /// Owns timer1, so Dispose stops and releases the timer together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private WUL.Ctrls.GImage imgBanner;
        /// <summary>
        /// Ticks every 3000 ms once started, and each tick shows the next picture; with three files
        /// each stays up three seconds and the cycle repeats every nine.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private WUL.Ctrls.GImage imgWaitting;
        private WUL.Ctrls.GImage imgLogo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imgBanner = new WUL.Ctrls.GImage();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.imgWaitting = new WUL.Ctrls.GImage();
            this.imgLogo = new WUL.Ctrls.GImage();
            ((System.ComponentModel.ISupportInitialize)(this.imgBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgWaitting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // imgBanner
            // 
            this.imgBanner.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.imgBanner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgBanner.ErrorImage = null;
            this.imgBanner.InitialImage = null;
            this.imgBanner.Location = new System.Drawing.Point(0, 0);
            this.imgBanner.Name = "imgBanner";
            this.imgBanner.Size = new System.Drawing.Size(814, 408);
            this.imgBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // imgWaitting
            // 
            this.imgWaitting.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.imgWaitting.ErrorImage = null;
            this.imgWaitting.InitialImage = null;
            this.imgWaitting.Location = new System.Drawing.Point(371, 262);
            this.imgWaitting.Name = "imgWaitting";
            this.imgWaitting.Size = new System.Drawing.Size(68, 69);
            this.imgWaitting.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgWaitting.SkinName = "LoadingLarge";
            this.imgWaitting.Visible = false;
            // 
            // imgLogo
            // 
            this.imgLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.imgLogo.ErrorImage = null;
            this.imgLogo.InitialImage = null;
            this.imgLogo.Location = new System.Drawing.Point(292, 180);
            this.imgLogo.MaximumSize = new System.Drawing.Size(230, 54);
            this.imgLogo.Name = "imgLogo";
            this.imgLogo.Size = new System.Drawing.Size(230, 54);
            this.imgLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgLogo.TabIndex = 5;
            // 
            // AdvertisingBanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.GControls.Add(this.imgBanner);
            this.GControls.Add(this.imgWaitting);
            this.GControls.Add(this.imgLogo);
            this.Name = "AdvertisingBanner";
            this.Size = new System.Drawing.Size(814, 408);
            ((System.ComponentModel.ISupportInitialize)(this.imgBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgWaitting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region customize 
        /// <summary>
        /// Set by LoadAll and read again by the background LoadImages to look up the advertising
        /// for location.
        /// </summary>
        IProduction production;
        /// <summary>
        /// Position in imagefiles of the picture now shown; -1 means none has been shown yet.
        /// </summary>
        int index = -1;
        List<string> imagefiles = new List<string>();


        public AdvertisingBanner()
        {
            InitializeComponent();
            this.imgBanner.CanHitTest = true;
        }

        /// <summary>
        /// Advertising location given to LoadAll; LoadImages finds its pictures through it.
        /// </summary>
        Syromex.AppFramework.Services.AdvertisingLocation location;

        internal void LoadAll(IProduction production, Syromex.AppFramework.Services.AdvertisingLocation location, bool bWaitting)
        {
            this.production = production;
            if ( null == production )
            {
                throw new System.ArgumentNullException();
            }
            this.location = location;
            // The index starts at -1 because LoadNexImage increments before reading, so the first
            // image shows first.
            index = -1;
            // With bWaitting the logo and spinner stay up until Start replaces them; without it,
            // visibility is left as it is.
            if (bWaitting)
            {
                this.imgLogo.VisibleCore = this.imgWaitting.VisibleCore = true;
                this.imgBanner.VisibleCore = false;
            }

            IProductionAdvertising advert = production.Advertisings.Find(location);

            // Pictures already present are downloaded straight away. Otherwise the advertising
            // list is loaded first. A task that ends in any status other than Success
            // shows nothing.
            if (advert != null && advert.Pictures.Count > 0)
            {
                LoadImages();
                return;
            }

            IAsyncTask task = production.Advertisings.Load(SyncLoadKind.Default, null);
            task.Completed += new AsyncTaskCompletedEventHandler(OnLoadAdvert);
        }

        private void OnLoadAdvert(object sender, AsyncTaskCompletedEventArgs e)
        {
            if (e.Status == TaskCompletedStatus.Success)
            {
                LoadImages();
            }
        }

        /// <summary>
        /// Gives code in the assembly access to the logo control.
        /// </summary>
        internal GImage LogoImg
        {
            get
            {
                return imgLogo;
            }
        }

        void LoadImages()
        {
            // The method group resolves to the LoadImages(AsyncTask, object) overload, which
            // becomes the task body.
            AsyncTask task = new AsyncTask(LoadImages);
            task.Start();
        }

        /// <summary>
        /// Runs on the UI thread through SafeBeginInvoke and shows the first picture at once rather
        /// than after the first tick.
        /// </summary>
        void Start()
        {
            this.imgLogo.VisibleCore = this.imgWaitting.VisibleCore = false;
            this.imgBanner.VisibleCore = true;
            LoadNexImage();
            timer1.Start();
        }

        bool LoadImages(AsyncTask task, object userState)
        {
            IProductionAdvertisingCollection advertCol = production.Advertisings;
            IProductionAdvertising advert = advertCol.Find(location);
            if ( advert != null && advert.Pictures.Count > 0 )
            {
                LoadImageTask loadTask = null;
                foreach (IAdvertisingPicture adImageInfo in advert.Pictures)
                {
                    loadTask = new LoadImageTask(adImageInfo.ImageUrl);
                    // A file is added only when its LoadImageTask succeeds; failed downloads are
                    // skipped and the remaining pictures are still tried.
                    if (task.ExecuteTask(loadTask))
                    {
                        string filename = loadTask.DestFileName;
                        // Locked, as the UI timer reads the list while files are added here.
                        lock (imagefiles)
                            imagefiles.Add(filename);
                        // Only the first added file starts the display; later files join the
                        // rotation when LoadNexImage reaches them.
                        if (imagefiles.Count == 1)
                        {
                            this.SafeBeginInvoke(new MethodInvoker(Start));
                        }
                    }
                }
            }

            // After the downloads the advertising list is loaded once more inside this task; its
            // outcome is not checked and the task always returns true.
            task.ExecuteTask(production.Advertisings.Load(SyncLoadKind.Default, null));
            return true;
        }

        /// <summary>
        /// 获取下一张图片文件名
        /// </summary>
        void LoadNexImage()
        {
            lock (imagefiles)
            {
                if (imagefiles.Count > 0)
                {
                    index++;
                    // Wraps past the end: with three files, index 2 becomes 3 and then 0, so the
                    // first picture follows the last.
                    if (index >= imagefiles.Count)
                    {
                        index = 0;
                    }
                    this.imgBanner.ImageLocation = imagefiles[index];
                }
            }
        }

        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            LoadNexImage();
        }
    }
}
