/*
 * Shows a license-request dialog whose inputs bind to FormGetLicenseModel properties and whose
 * buttons and captcha picture call model methods by name. NewWin is the entry point. It builds the
 * model, sets the project label, loads the first verification image, sets the model as both
 * DataContext and CommandContext, and fills the MAC list. saveWin checks the inputs and sends them
 * with the stored sessionId to ProjectTool.GetLicense. On success it saves the returned license
 * locally and closes the window.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using CPF;
using CPF.Controls;
using CPF.Drawing;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using QuanoTec.AppTools;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace QuanoTec.FormLib.CommonTools
{
    // 新建UI窗口
    class FormGetLicense : Window
    {
        /// <summary>
        /// Rows are absolutely placed by MarginTop (20, 60, 100, 140, 180), and the action buttons
        /// sit at 310. Each command entry passes this window as the argument, so model methods such
        /// as closeWin receive it.
        /// </summary>
        protected override void InitializeComponent()
        {
            this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");

            Title = "版本授权";
            Width = 750;
            Height = 400;
            Background = null;
            Children.Add(new WindowFrame(this, new Panel
            {
                Width = "100%",
                Height = "100%",
                Children =
                {
                    new Panel
                    {
                        MarginLeft = 19,
                        MarginTop = 20,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label" ,
                                MarginLeft = 7,
                                Text = "当前项目"
                            },
                            new TextBlock
                            {
                                Width = 258,
                                MarginLeft = 107,
                                Bindings =
                                {
                                    {
                                        nameof(TextBlock.Text),
                                        nameof(FormGetLicenseModel.lb_dbText)
                                    }
                                }
                            },
                        },
                        Height = 38,
                        Width = 650
                    },
                    new Panel
                    {
                        MarginLeft = 19,
                        MarginTop = 60,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label" ,
                                MarginLeft = 7,
                                Text = "用户名"
                            },
                            new TextBox
                            {
                                Height = 30,
                                Classes = "singleLine,textBox",
                                Width = 500,
                                MarginLeft = 107,
                                Bindings =
                                {
                                    {
                                        nameof(TextBox.Text),
                                        nameof(FormGetLicenseModel.user_account)
                                    }
                                }
                            },
                        },
                        Height = 38,
                        Width = 650
                    },
                    new Panel
                    {
                        MarginLeft = 19,
                        MarginTop = 100,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label" ,
                                MarginLeft = 7,
                                Text = "密码"
                            },
                            new TextBox
                            {
                                Height = 30,
                                Classes = "singleLine,textBox",
                                Width = 500,
                                WordWarp = true,
                                MarginLeft = 107,
                                Bindings =
                                {
                                    {
                                        nameof(TextBox.Text),
                                        nameof(FormGetLicenseModel.user_password)
                                    }
                                }
                            },
                        },
                        Height = 38,
                        Width = 650
                    },
                    new Panel
                    {
                        MarginLeft = 19,
                        MarginTop = 140,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label" ,
                                MarginLeft = 7,
                                Text = "验证码"
                            },
                            new TextBox
                            {
                                Height = 30,
                                Classes = "singleLine,textBox",
                                Width = 240,
                                MarginLeft = 107,
                                Bindings =
                                {
                                    {
                                        nameof(TextBox.Text),
                                        nameof(FormGetLicenseModel.user_verify)
                                    }
                                }
                            },
                            new Picture
                            {
                                MarginLeft = 380,
                                Height = 40,
                                Width = 120,
                                Commands =
                                {
                                    {
                                        "MouseDown", nameof(FormGetLicenseModel.verifyImageRefresh), this 
                                    }
                                },
                                Bindings =
                                {
                                    {
                                        nameof(Picture.Source),
                                        nameof(FormGetLicenseModel.verifyImage),
                                        (object)null,
                                        BindingMode.TwoWay
                                    }
                                }
                            }
                        },
                        Height = 38,
                        Width = 650
                    },
                    new Panel
                    {
                        MarginLeft = 19,
                        MarginTop = 180,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label" ,
                                MarginLeft = 7,
                                Text = "Mac地址列表"
                            },
                            new ListBox
                            {
                               
                                Bindings =
                                {
                                    {
                                        nameof(ListBox.Items),
                                        nameof(FormGetLicenseModel.MACList)
                                    }
                                },
                                MarginLeft = 114,
                                Height = 80,
                                Width = 306
                            },
                            new Button
                            {
                                Commands =
                                {
                                    {
                                        "Click", nameof(FormGetLicenseModel.refreshMac), this
                                    }
                                },
                                Height = 34,
                                Width = 150,
                                MarginLeft = 483,
                                Content = "刷新Mac地址"
                            }
                           
                        },
                        Height = 88,
                        Width = 650
                    },
                    new TextBlock
                    {
                        MarginBottom = 50,
                        Bindings =
                        {
                            {
                                nameof(TextBlock.Text),
                                nameof(FormGetLicenseModel.thisText)
                            }
                        }
                    },
                    new Button
                    {
                        Commands =
                        {
                            {
                                "Click", nameof(FormGetLicenseModel.saveWin), this
                            }
                        },
                        Classes = "primary",
                        Height = 34,
                        Width = 89,
                        MarginLeft = 411,
                        MarginTop = 310,
                        Content = "授权"
                    },
                    new Button
                    {
                        Commands =
                        {
                            {
                                "Click", nameof(FormGetLicenseModel.closeWin), this
                            }
                        },
                        MarginLeft = 556,
                        MarginTop = 310,
                        Height = 34,
                        Width = 89,
                        Content = "关闭"
                    }
                },
            }));

            _ = DesignMode;
        }
        protected override void OnInitialized()
        {
            base.OnInitialized();
        }

        internal static FormGetLicense NewWin()
        {
            FormGetLicenseModel model = new FormGetLicenseModel();
            // Load runs before the window exists, so it passes null to verifyImageRefresh, which
            // never reads its argument.
            model.Load();
            FormGetLicense win = new FormGetLicense
            {
                DataContext = model,
                CommandContext = model
            };
            // Filling the MAC list here means the list box is populated when the window first
            // appears, before any refresh click.
            model.refreshMac(win);
           
            return win;
        }
    }

    class FormGetLicenseModel : CpfObject
    {
        //窗体的数据模型,在这个类里通过 Commands Bindings进行Ui业务开发
        internal FormGetLicenseModel()
        {
        }
        internal string lb_dbText
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// Replaced by otherData after each successful captcha fetch and sent back with the license
        /// request in saveWin.
        /// </summary>
        public string sessionId = "123456789";//获取验证码后返回的sessionId
        public Image verifyImage
        {
            get => GetValue<Image>();
            set => SetValue(value);
        }
        internal void Load()
        {
            if (EV.CurProject == null)
            {
                lb_dbText = "没有项目";
            }
            else
            {
                lb_dbText = EV.CurProject.Name + " " + EV.CurProject.Title;
            }

            verifyImageRefresh(null);
        }

        internal void verifyImageRefresh(object win)
        {
            
            // When msgStatus is "ok", msgContent holds the base64 image bytes and otherData holds
            // the new session id. Otherwise msgContent is shown to the user as an error and the
            // previous image and sessionId stay.
            ZmHash retHash = ProjectTool.GetVerifyCode();
            string status = retHash.GetStringValue("msgStatus");
            string msgContent = retHash.GetStringValue("msgContent");
            string otherData = retHash.GetStringValue("otherData");

            if (status == "ok")
            {
                sessionId = otherData;//获取验证码后返回的sessionId
                byte[] imageByts = Convert.FromBase64String(msgContent);
                verifyImage = Image.FromBuffer(imageByts);
            }
            else
            {
                MessageBox.Show(msgContent, null, null);
            }
        }

        internal string thisText
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        internal string user_password
        {
            get => GetValue<string>();
            set => SetValue(value);
        }
        internal string user_account
        {
            get => GetValue<string>();
            set => SetValue(value);
        }
        internal string user_verify
        {
            get => GetValue<string>();
            set => SetValue(value);
        }
        public List<string> MACList
        {
            get => GetValue<List<string>>();
            set => SetValue(value);
        }
        
        /// <summary>
        /// Copies a progress message into thisText, which is bound to the status text block. The
        /// short sleep yields the thread after each message.
        /// </summary>
        private void FromLogWriter(LogType logType, string Msg, int percent)
        {
            thisText = Msg;
            Thread.Sleep(1);
        }
        internal void closeWin(Window win)
        {
            win.Close();
        }
        internal void saveWin(Window win)
        {
            // Checks run in order, and the first empty field shows its message and returns without
            // contacting the server.
            if (string.IsNullOrEmpty(user_account))
            {
                MessageBox.Show("用户名不能为空", null, null);
                return;
            }
            if (string.IsNullOrEmpty(user_password))
            {
                MessageBox.Show("用户密码不能为空", null, null);
                return;
            }
            if (string.IsNullOrEmpty(user_verify))
            {
                MessageBox.Show("验证码不能为空", null, null);
                return;
            }
            if(MACList ==null || MACList.Count < 1)
            {
                MessageBox.Show("mac地址最少要有一个", null, null);
                return;
            }
            // The addresses are joined into one pipe-separated string, for example ["AA","BB"]
            // becomes "AA|BB".
            string macStr = string.Join("|", MACList);
            ZmHash retHash = ProjectTool.GetLicense(sessionId,user_account,user_password,user_verify,macStr);
            string status = retHash.GetStringValue("msgStatus");
            string msgContent = retHash.GetStringValue("msgContent") ;

            if (status == "ok")
            {
                StringBuilder sb = new StringBuilder();
                // A false return leaves the failure reason in sb, which is then shown instead of
                // closing.
                if (LicenseManager.SaveLocalLicenseFile(msgContent, ref sb))
                {
                    MessageBox.Show("授权成功", null, null);
                    // DialogResult is set to the model only on success, before closing, so the
                    // caller can tell a granted license from a plain close.
                    win.DialogResult = this;
                    closeWin(win);
                }
                else
                {
                    MessageBox.Show(sb.ToString(), null, null);
                }
            }
            else
            {
                MessageBox.Show(msgContent, null, null);
            }
        }
        /// <summary>
        /// Replaces MACList with a new list from HardwareInfo rather than changing it in place,
        /// which lets the binding see the new value. The window argument is unused.
        /// </summary>
        public void refreshMac(FormGetLicense win)
        {
            HardwareInfo hi = new HardwareInfo();
            MACList = hi.GetMacAddress();
        }
    }
}
