#!/usr/bin/env bash
# Starts the site with run.sh in an empty folder and clicks the pages' buttons as a browser does.
root=$(cd "$(dirname "$0")/.." && pwd) dir=$(mktemp -d)
mkdir "$dir/site" && cd "$dir/site"
"$root/run.sh" > "$dir/log" 2>&1 &
trap "kill $!; wait; rm -rf $dir" EXIT
page=$dir/page.html url=http://127.0.0.1:8080 passed=0 failed=0
for i in {1..120}; do curl -sf -o /dev/null $url/ram_test.aspx && break; sleep 1; done
ok() { if [ $? = 0 ]; then ((passed++)); else ((failed++)); echo "FAILED: $1"; fi; }
field() { sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p" $page; }
# click PAGE BUTTON TEXTBOX: posts the page back with the button; the answer lands in $page.
click() {
    curl -s $url/$1 > $page
    code=$(curl -s -o $page -w %{http_code} --data-urlencode __VIEWSTATE=$(field __VIEWSTATE) \
        --data-urlencode __EVENTVALIDATION=$(field __EVENTVALIDATION) -d $2=x -d $3= $url/$1)
}
starts() { [[ $(head -c 4 "C:\temp\benchmark\\$1" | tr -d '\0') == $2* ]]; }

click wam_test.aspx Button2 TextBox2
[ $code = 200 ] && [ -z "$(ls)" ] && grep -q '>No input file' $page; ok "write marks with no in.txt writes nothing and says so"

printf '1\n77\n' > 'c:\temp\benchmark\in.txt'
click wam_test.aspx Button2 TextBox2
starts 1.plt 'IN;' && starts 2.eps %!PS && starts 4.wmf ?PNG && starts 4.emf ?PNG && starts 5.bmp BM &&
    starts 5.tif 'II*' && starts 5.png ?PNG && [ -s 'c:\temp\benchmark/000000000000001.bmp' ] &&
    [ -s 'c:\temp\benchmark/000000000000077.bmp' ]; ok "write marks writes each format and the benchmark images"

cp 'C:\temp\benchmark\5.bmp' 'C:\Development\orbid\test\000000000000001.bmp'
click ram_test.aspx Button1 TextBox1
grep -q 'value="2222" name="TextBox1"' $page && grep -q ' 2222$' 'C:\logs\orbid-website-ram.txt'; ok "read mark shows and logs the serial number"

# 5.bmp with every pixel white.
{ head -c 54 'C:\temp\benchmark\5.bmp'; head -c 430336 /dev/zero | tr '\0' '\377'; } > 'C:\Development\orbid\test\000000000000001.bmp'
click ram_test.aspx Button1 TextBox1
[ $code = 200 ] && grep -q 'text" name="TextBox1"' $page && [ $(ls 'C:\logs\debug' | wc -l) = 1 ]; ok "read of no mark keeps the image"

mkdir 'c:\\temp\' && cp 'c:\temp\benchmark'/*.bmp 'c:\\temp\'
click ram_test.aspx ButtonBenchmark TextBox1
cd 'c:\\logs\benchmark\' && grep -q '^000000000000001.bmp 1 ' benchmark.txt && grep -q '^000000000000077.bmp 77 ' benchmark.txt &&
    grep -q '^000000000000001.bmp found ' prescan.txt && grep -q '^000000000000077.bmp found ' prescan.txt
ok "read benchmark decodes and finds both marks"

echo "$passed passed, $failed failed"
[ $failed = 0 ]
