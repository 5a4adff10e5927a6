/*
 * Post categories, numbered explicitly 0 to 7 so values stay fixed regardless of member order;
 * labels include rentals wanted, sublets and carpooling.
 */
using System.ComponentModel;

namespace GARNELIO.Common.Model
{
    public enum PostCategory
    {
        [Description("求租")] Wanted = 0,

        [Description("转租")] Sublet = 1,

        [Description("生活推荐")] Hot = 2,

        [Description("防盗防骗")] Cheat = 3,

        [Description("拼车")] Carpooling = 4,

        [Description("常用网址")] LocalWebsite = 5,

        [Description("搞笑精选")] Joke = 6,

        [Description("帮助中心")] Question = 7,
    }
}
