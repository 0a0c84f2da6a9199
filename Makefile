SITE = src/Left
DB = $(SITE)/App_Data/coe.db

all: $(SITE)/bin/FarPoint.Web.Spread.dll $(SITE)/bin/AjaxControlToolkit.dll $(DB)

$(SITE)/bin/%.dll: stubs/%.cs
	mkdir -p $(@D)
	mcs -t:library -r:System.Web -out:$@ $<

$(DB): $(SITE)/App_Data/coe.sql
	rm -f $@
	sqlite3 $@ < $<

run: all
	(cd $(SITE) && exec fastcgi-mono-server4 /applications=/:. /socket=tcp:127.0.0.1:9000) & trap 'kill $$!' INT; nginx -p . -c nginx.conf

test:
	rm -f $(DB) && $(MAKE)
	setsid $(MAKE) run & p=$$!; for i in $$(seq 90); do curl -sfo /dev/null http://127.0.0.1:8080/CoeMod/examattendance.aspx && break; sleep 1; done; \
	python3 -m pytest -q tests; r=$$?; kill -- -$$p; exit $$r
