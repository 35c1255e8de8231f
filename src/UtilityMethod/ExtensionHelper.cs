/*
 * Extension methods used across the helpers and view models: a check that a window is still open,
 * copies from detection view models into the record types that are saved, and small sequence, list
 * and visual-tree helpers. DisplayHelper.GetFreeScreen uses IsExists to prune closed windows, and
 * FindVisualParent backs DisplayHelper.CloseVisualWindow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DorriRo.Core.ViewModels;
using DorriRo.Model.Record;

namespace DorriRo.Core.UtilityMethod
{
    public static class ExtensionHelper
    {
        /// <summary>
        /// Looks for this exact instance in Application.Current.Windows, the application's window
        /// list, which a window leaves once it is closed; Application.Current must be set.
        /// </summary>
        public static bool IsExists(this Window win)
        {
            bool result = false;
            Window[] list = Application.Current.Windows.Cast<Window>().ToArray();
            foreach (var item in list)
            {
                if (item == win)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 转换为保存模型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static FaceItemInfo Convert(this FaceInfoViewModel model)
        {
            // Builds a new FaceItemInfo field by field. devicename comes from ChanInfo.ChanName,
            // so ChanInfo must not be null, and timestamp takes the text of TimeFormatString.
            FaceItemInfo result = new FaceItemInfo();
            result.agegroup = model.agegroup;
            result.bag = model.bag;
            result.deviceid = model.deviceid;
            result.devicename = model.ChanInfo.ChanName;
            result.gender = model.gender;
            result.glass = model.glass;
            result.hair = model.hair;
            result.hat = model.hat;
            result.jacketcolor = model.jacketcolor;
            result.jackettype = model.jackettype;
            result.mask = model.mask;
            result.rect_height = model.rect_height;
            result.rect_width = model.rect_width;
            result.rect_x = model.rect_x;
            result.rect_y = model.rect_y;
            result.smile = model.smile;
            result.things = model.things;
            result.timestamp = model.TimeFormatString;
            result.trouserscolor = model.trouserscolor;
            result.trouserstype = model.trouserstype;
            result.url_body = model.url_body;
            result.url_face = model.url_face;
            result.url_panoramas = model.url_panoramas;
            result.uuid = model.uuid;

            return result;
        }

        /// <summary>
        /// 转换为保存模型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static NonmotorItemInfo Convert(this NonmotorInfoViemModel model)
        {
            // Same copy as for faces, with ride and url_nonmotor in place of smile, url_body and
            // url_face; ChanInfo must again be non-null.
            NonmotorItemInfo result = new NonmotorItemInfo();
            result.agegroup = model.agegroup;
            result.bag = model.bag;
            result.deviceid = model.deviceid;
            result.devicename = model.ChanInfo.ChanName;
            result.gender = model.gender;
            result.glass = model.glass;
            result.hair = model.hair;
            result.hat = model.hat;
            result.jacketcolor = model.jacketcolor;
            result.jackettype = model.jackettype;
            result.mask = model.mask;
            result.rect_height = model.rect_height;
            result.rect_width = model.rect_width;
            result.rect_x = model.rect_x;
            result.rect_y = model.rect_y;
            result.ride = model.ride;
            result.things = model.things;
            result.timestamp = model.TimeFormatString;
            result.trouserscolor = model.trouserscolor;
            result.trouserstype = model.trouserstype;
            result.url_nonmotor = model.url_nonmotor;
            result.url_panoramas = model.url_panoramas;
            result.uuid = model.uuid;

            return result;
        }

        /// <summary>
        /// 转换为保存模型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static VehicleItemInfo Convert(this VehicleInfoViewModel model)
        {
            // Carries plate and vehicle fields instead of person attributes; devicename again
            // needs a non-null ChanInfo.
            VehicleItemInfo result = new VehicleItemInfo();
            result.deviceid = model.deviceid;
            result.devicename = model.ChanInfo.ChanName;
            result.plate_color = model.plate_color;
            result.plate_no = model.plate_no;
            result.plate_rect_height = model.plate_rect_height;
            result.plate_rect_width = model.plate_rect_width;
            result.plate_rect_x = model.plate_rect_x;
            result.plate_rect_y = model.plate_rect_y;
            result.plate_type = model.plate_type;
            result.timestamp = model.TimeFormatString;
            result.url_nonmotor = model.url_panoramas;
            result.url_plate = model.url_plate;
            result.url_vehicle = model.url_vehicle;
            result.uuid = model.uuid;
            result.vehicle_color = model.vehicle_color;
            result.vehicle_logo = model.vehicle_logo;
            result.vehicle_model = model.vehicle_model;
            result.vehicle_rect_height = model.vehicle_rect_height;
            result.vehicle_rect_width = model.vehicle_rect_width;
            result.vehicle_rect_x = model.vehicle_rect_x;
            result.vehicle_rect_y = model.vehicle_rect_y;
            result.vehicle_sublogo = model.vehicle_sublogo;
            result.vehicle_type = model.vehicle_type;

            return result;
        }

        public static IEnumerable<T> TakeLast<T>(this IEnumerable<T> source, int N)
        {
            // Skips all but the last N items: 5 items with N = 2 skip 3. An N at or above the
            // count returns every item, and an N of 0 or less returns none. Count() and Skip each
            // walk the source, so a plain sequence is enumerated twice.
            return source.Skip(Math.Max(0, source.Count() - N));
        }

        /// <summary>
        /// The same for an ObservableCollection.
        /// </summary>
        public static IEnumerable<T> TakeLast<T>(this System.Collections.ObjectModel.ObservableCollection<T> source, int N)
        {
            // Same arithmetic; for a collection, LINQ's Count() reads the Count property, so only
            // Skip walks the items.
            return source.Skip(Math.Max(0, source.Count() - N));
        }

        /// <summary>
        /// 在视觉树中向上查找第一个 T 类型的父元素，找不到返回 null
        /// </summary>
        public static T FindVisualParent<T>(this DependencyObject obj) where T : DependencyObject
        {
            // Starts from the parent, so obj itself is never returned even when it is a T; the
            // loop returns null once the root is passed without a match.
            DependencyObject parent = VisualTreeHelper.GetParent(obj);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as T;
        }

        public static bool IsEmpty<T>(this List<T> lst)
        {
            // True both for null and for a list with no items, so callers need no separate null
            // check.
            if (lst == null || lst.Count == 0)
            {
                return true;
            }
            else { return false; }
        }
    }
}
