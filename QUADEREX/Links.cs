/*
 * Plain data holder with Id, Text, Url, Src and Parm properties and no behaviour.
 */
namespace QUADEREX {
    public class Links {
        public int Id { get; set; }
        public string Text { get; set; }
        public string Url { get; set; }
        public string Src { get; set; }
        public string Parm { get; set; }
    }
}
